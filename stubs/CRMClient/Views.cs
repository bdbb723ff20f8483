// Stand-in for the CRM client: views of a project, each with its field configuration and its
// records held in a DataTable, so that filters (DataTable expressions), navigation, field reads
// and writes and saving act on that data. Print, mail, phone and menu calls are host actions
// that the stand-in records in the project's Actions list.
using System.Data;
using System.Globalization;

namespace CRMClient
{
    public class ViewConfig
    {
        public ViewConfig(Project project, string name, DataTable table)
        {
            Project = project;
            Name = name;
            Table = table;
            FamilyName = name;
        }

        internal Project Project { get; }
        public DataTable Table { get; }
        public string Name { get; }
        public string FamilyName { get; set; }
        public string DBTableName => Table.TableName;
        public int DBTableType => 0;
        public int FldCount => Table.Columns.Count;
        public string PrimaryKeyFldName => Table.PrimaryKey.FirstOrDefault()?.ColumnName;
        public string RowIDFldName => PrimaryKeyFldName;
        public bool SupportsRecycleBin => false;
        public List<string> SortOrders { get; } = new List<string>();
        public int SortOrderCount => SortOrders.Count;
        public List<string> DupeCheckFields { get; } = new List<string>();
        public Dictionary<string, string> NamedFilters { get; } = new Dictionary<string, string>();
        public Dictionary<string, string[]> Codes { get; } = new Dictionary<string, string[]>();
        public ItemList<Relation> Relations { get; } = new ItemList<Relation>();
        public AddressInfoList AddressInfos { get; } = new AddressInfoList();

        public string SortOrderName(int index) => SortOrders[index];
        public string DupeCheckCriteria() => string.Join(";", DupeCheckFields);
        public string FldName(int index) => Table.Columns[index].ColumnName;
        public string FldAlias(int index) => Table.Columns[index].Caption;
        public string FldAliasByName(string name) => Table.Columns[name]?.Caption;
        public bool FldExists(string name) => Table.Columns.Contains(name);
        public int FldIndex(string name) => Table.Columns[name]?.Ordinal ?? -1;
        public int FldLen(int index) => Math.Max(Table.Columns[index].MaxLength, 0);
        public int FldDec(int index) => Table.Columns[index].ExtendedProperties["Dec"] as int? ?? 0;
        public bool FldReadOnly(int index) => Table.Columns[index].ReadOnly;
        public bool FldCaseSensitive(int index) => Table.CaseSensitive;
        public bool FldGDPRActive(int index) => Table.Columns[index].ExtendedProperties["GDPR"] is true;
        public string FldTypePhysNative(int index) => Table.Columns[index].DataType.Name;

        public int FldType(int index) => Table.Columns[index].ExtendedProperties["FldType"] as int? ?? TypeCode(Table.Columns[index].DataType) switch
        {
            System.TypeCode.Boolean => 1,
            System.TypeCode.String => 2,
            System.TypeCode.DateTime => 5,
            System.TypeCode.Object => 0,
            _ => 4,
        };

        public int FldTypePhys(int index) => TypeCode(Table.Columns[index].DataType) switch
        {
            System.TypeCode.Boolean => 1,
            System.TypeCode.Int16 => 2,
            System.TypeCode.Int32 or System.TypeCode.Int64 => 3,
            System.TypeCode.Double or System.TypeCode.Single => 4,
            System.TypeCode.Decimal => 5,
            System.TypeCode.DateTime => 6,
            System.TypeCode.String => 7,
            _ => 8,
        };

        private static TypeCode TypeCode(Type type) => Type.GetTypeCode(type);

        public ItemList<string> CodeDefinitions(string fieldName) =>
            new ItemList<string>(Codes.TryGetValue(fieldName, out string[] codes) ? codes : new string[0]);

        public RecordSet CreateRecordSet() => new RecordSet(this, Table.Rows.Cast<DataRow>());

        public RecordSet CreateRecordSet(string filterContext) => CreateRecordSet(filterContext, 0);

        /// <summary>
        /// The context is "Type:argument" (SetFilter, SetFilterByName, SetFilterDirectSQL, SetFilterByPrimaryKey, SetSortOrder),
        /// or a sort order and a filter such as "SetSortOrder:2,SetFilter:Credit > 1000": the filter is applied, then the sort.
        /// </summary>
        public RecordSet CreateRecordSet(string filterContext, int cursorMode)
        {
            RecordSet recordSet = CreateRecordSet();
            if (string.IsNullOrEmpty(filterContext))
            {
                return recordSet;
            }
            string[] contexts = filterContext.StartsWith("SetSortOrder:") ? filterContext.Split(new[] { ',' }, 2) : new[] { filterContext };
            foreach (string context in Enumerable.Reverse(contexts))
            {
                string[] parts = context.Split(new[] { ':' }, 2);
                switch (parts[0])
                {
                    case "SetSortOrder": recordSet.SortOrder = int.Parse(parts[1]); break;
                    case "SetFilter": recordSet.SetFilter(parts[1], false); break;
                    case "SetFilterByName": if (!recordSet.SetFilterByName(parts[1], false)) recordSet = new RecordSet(this, new DataRow[0]); break;
                    case "SetFilterDirectSQL": recordSet.SetFilterDirectSQL(parts[1], false); break;
                    case "SetFilterByPrimaryKey": recordSet.SetFilterByPrimaryKey(parts[1]); break;
                    default: throw new ArgumentException("Unknown filter context " + filterContext);
                }
            }
            return recordSet;
        }
    }

    public class View
    {
        private readonly RecordSet current;

        public View(ViewConfig config)
        {
            Config = config;
            TagID = config.Name;
            current = config.CreateRecordSet();
        }

        public ViewConfig Config { get; }
        public string Name => Config.Name;
        public string TagID { get; set; }
        public bool Editmode { get; set; }
        public int ViewMode { get; set; } = 1;
        public bool FilterActive => current.RecCount != Config.Table.Rows.Count;
        public int FilterRecCount => current.RecCount;
        public int RecCount => Config.Table.Rows.Count;
        public bool RowGUIDFilterActive => false;
        public bool IsOpen { get; private set; } = true;

        public bool Activate()
        {
            Config.Project.Views.Active = this;
            return true;
        }

        public void Close()
        {
            IsOpen = false;
            Config.Project.Views.Items.Remove(this);
        }

        public RecordSet CurrentRecordSet() => current;
        public RecordSet CurrentRecordSetCopy() => current.CreateCopy();
        public RecordSet CurrentRecordSetCopy(int cursorMode) => current.CreateCopy();

        /// <summary>The form on the current record; mode 1 opens it on a new record.</summary>
        public InputForm CurrentInputForm(int mode) => new InputForm(this, mode == 1 ? current.NewRecord() : current.CurrentRecord());

        public bool StartEditNew() => Editmode = true;
        public bool Update() => true;
        public void EditMailTemplate(string templateFilePath) => Config.Project.Actions.Add("EditMailTemplate:" + templateFilePath);
        public void EditReportTemplate(string templateFilePath) => Config.Project.Actions.Add("EditReportTemplate:" + templateFilePath);

        public bool InvokeMenu(int menuId, bool synchronous)
        {
            Config.Project.Actions.Add($"InvokeMenu:{Name}:{menuId}");
            return true;
        }
    }

    /// <summary>The open views of a project.</summary>
    public class ViewList : ItemList<View>
    {
        public View Active { get; set; }
        public View ActiveView => Active ?? Items.FirstOrDefault();
        public View ItemByName(string name) => Items.FirstOrDefault(v => v.Name == name);
        public View ItemByTagID(string tagId) => Items.FirstOrDefault(v => v.TagID == tagId);

        public bool CloseActiveView() => CloseView(Items.IndexOf(ActiveView) + 1);

        public bool CloseView(int index)
        {
            View view = Item(index);
            view?.Close();
            if (Active == view) Active = null;
            return view != null;
        }
    }

    public class Relation
    {
        public string Alias { get; set; }
        public bool CascadeOnDelete { get; set; }
        public string FieldName { get; set; }
        public string ForeignViewFieldName { get; set; }
        public string ForeignViewName { get; set; }
        public int RelType { get; set; } = 2;
    }

    public class AddressInfo
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string FldAdministrativeDistrict { get; set; }
        public string FldCity { get; set; }
        public string FldCountry { get; set; }
        public string FldCounty { get; set; }
        public string FldFederalState { get; set; }
        public string FldHousenumber { get; set; }
        public string FldStreet { get; set; }
        public string FldZip { get; set; }
    }

    public class AddressInfoList : ItemList<AddressInfo>
    {
        private static readonly Dictionary<string, string> IsoByUserCode = new Dictionary<string, string> { ["D"] = "DE", ["A"] = "AT", ["CH"] = "CH", ["F"] = "FR" };

        public string DefaultISOCountry => "DE";
        public AddressInfo ItemByName(string name) => Items.FirstOrDefault(a => a.Name == name);
        public AddressInfo ItemByID(string id) => Items.FirstOrDefault(a => a.ID == id);
        public string GetISOCountryFromUserCountryCode(string code) => IsoByUserCode.TryGetValue(code, out string iso) ? iso : "";
        public string GetUserCountryCodesFromISOCountry(string iso) => string.Join(";", IsoByUserCode.Where(p => p.Value == iso).Select(p => p.Key));
    }

    /// <summary>Values with names, as an aggregation or a status answers them, walked with a cursor.</summary>
    public class DataItem
    {
        public DataItem(IDictionary<string, object> values)
        {
            Values = new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase);
        }

        public Dictionary<string, object> Values { get; }

        public object GetContentsValueByName(string name) => Values.TryGetValue(name, out object value) ? value : null;
    }

    public class DataCollection : ItemList<DataItem>
    {
        private int position;

        public DataCollection(params DataItem[] items) : base(items)
        {
        }

        public DataItem CurrentItem() => position < Count ? Items[position] : null;
        public bool MoveFirst() => Move(0);
        public bool MoveLast() => Move(Count - 1);
        public bool MoveNext() => Move(position + 1);
        public bool MovePrevious() => Move(position - 1);

        private bool Move(int to)
        {
            if (to < 0 || to >= Count) return false;
            position = to;
            return true;
        }
    }

    internal static class Values
    {
        /// <summary>Text as the column's type: invariant numbers and dates, "1" or "true" for yes.</summary>
        internal static object Parse(string text, Type type)
        {
            if (text == null) return DBNull.Value;
            if (type == typeof(string)) return text;
            if (text.Length == 0) return DBNull.Value;
            if (type == typeof(bool)) return text == "1" || bool.TryParse(text, out bool b) && b;
            if (type == typeof(Guid)) return Guid.Parse(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        internal static string Text(object value) => value is DBNull or null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
