// Stand-in for the CRM client: record sets over a view's DataTable, their records, input forms
// and their containers, and links between records.
using System.Data;
using System.Text.RegularExpressions;

namespace CRMClient
{
    public class RecordSet
    {
        private List<DataRow> rows;
        private int position;
        private int sortOrder;

        public RecordSet(ViewConfig config, IEnumerable<DataRow> rows)
        {
            Config = config;
            this.rows = rows.ToList();
        }

        internal ViewConfig Config { get; }
        private Project Project => Config.Project;
        public int RecCount => rows.Count;
        public bool HasMultipleRecords => rows.Count > 1;
        public string ViewName => Config.Name;

        /// <summary>Position (from 1) in the view's sort orders; negative sorts descending, 0 keeps the physical order.</summary>
        public int SortOrder
        {
            get => sortOrder;
            set
            {
                sortOrder = value;
                if (value == 0) return;
                string sortField = Config.SortOrders[Math.Abs(value) - 1];
                rows = (value > 0 ? rows.OrderBy(r => r[sortField]) : rows.OrderByDescending(r => r[sortField])).ToList();
                position = 0;
            }
        }

        public RecordSet CreateCopy() => new RecordSet(Config, rows);
        public RecordSet CreateCopy(int cursorMode) => CreateCopy();
        public Record CurrentRecord() => position < rows.Count ? new Record(Config, rows[position]) : null;
        public Record NewRecord() => new Record(Config, Config.Table.NewRow());
        public bool MoveFirst() => Move(0);
        public bool MoveLast() => Move(rows.Count - 1);
        public bool MoveNext() => Move(position + 1);
        public bool MovePrevious() => Move(position - 1);

        private bool Move(int to)
        {
            if (to < 0 || to >= rows.Count) return false;
            position = to;
            return true;
        }

        public bool DeleteAllRecords()
        {
            rows.ForEach(row => row.Delete());
            Config.Table.AcceptChanges();
            rows.Clear();
            return true;
        }

        private bool Filter(IEnumerable<DataRow> found, bool useCurrentQuery)
        {
            rows = found.Where(row => !useCurrentQuery || rows.Contains(row)).ToList();
            SortOrder = sortOrder;
            position = 0;
            return true;
        }

        /// <summary>The filter is a DataTable expression, such as "City = 'Köln' AND Revenue > 10".</summary>
        public bool SetFilter(string filter, bool useCurrentQuery) => Filter(Config.Table.Select(filter), useCurrentQuery);

        public bool SetFilterByName(string name, bool useCurrentQuery) =>
            Config.NamedFilters.TryGetValue(name, out string filter) && SetFilter(filter, useCurrentQuery);

        /// <summary>The WHERE part of the statement is the filter.</summary>
        public bool SetFilterDirectSQL(string sqlQuery, bool useCurrentQuery)
        {
            // The client runs this statement against the database. Here only the text after the
            // first WHERE is kept and passed to DataTable.Select, so the selected columns and
            // tables play no part. A statement without WHERE gives an empty filter, which selects
            // every row of the table.
            Match where = Regex.Match(sqlQuery, @"\bwhere\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return SetFilter(where.Success ? where.Groups[1].Value : "", useCurrentQuery);
        }

        public bool SetFilterByPrimaryKey(string primaryKeyContent)
        {
            DataColumn key = Config.Table.PrimaryKey[0];
            DataRow row = primaryKeyContent == "NULL" ? null : Config.Table.Rows.Find(Values.Parse(primaryKeyContent, key.DataType));
            return Filter(row == null ? new DataRow[0] : new[] { row }, false);
        }

        /// <summary>The stand-in's records carry no coordinates, so no record is found by distance.</summary>
        public bool SetFilterByGeo(int filterType, int operation, int notGeocodedAction, int multipleResultAction, string aliasName, string address, double distance, bool useCurrentQuery) =>
            Filter(new DataRow[0], useCurrentQuery);

        public int RecCountWithoutGeoCoordinates(string aliasName) => rows.Count;

        private bool Find(Func<DataRow, bool> match, bool useCurrentQuery)
        {
            int found = (useCurrentQuery ? rows : Config.Table.Rows.Cast<DataRow>()).ToList().FindIndex(row => match(row));
            if (found < 0) return false;
            if (!useCurrentQuery) rows = Config.Table.Rows.Cast<DataRow>().ToList();
            position = found;
            return true;
        }

        private IEnumerable<DataColumn> ColumnsOfType(int fldType) =>
            Config.Table.Columns.Cast<DataColumn>().Where(c => Config.FldType(c.Ordinal) == fldType);

        public bool FindRecordByEmail(string email, bool reduceEmail, bool useCurrentQuery) =>
            Find(row => ColumnsOfType(12).Any(c => string.Equals(Values.Text(row[c]), email, StringComparison.OrdinalIgnoreCase)), useCurrentQuery);

        public bool FindRecordByPhoneNumber(string phoneNumber, bool reducePhoneNumber, bool useCurrentQuery) =>
            Find(row => ColumnsOfType(9).Concat(ColumnsOfType(10)).Any(c => Digits(Values.Text(row[c])) == Digits(phoneNumber)), useCurrentQuery);

        private static string Digits(string text) => new string(text.Where(char.IsDigit).ToArray());

        /// <summary>A record other than recordId whose dupe-check fields hold the given contents.</summary>
        public bool FindRecordByDupeCheckCriteria(string recordId, string c1, string c2, string c3, string c4, string c5, string c6, string c7, string c8, bool useCurrentQuery)
        {
            string[] contents = { c1, c2, c3, c4, c5, c6, c7, c8 };
            return Find(row => Values.Text(row[Config.PrimaryKeyFldName]) != recordId &&
                               Config.DupeCheckFields.Select((field, i) => contents[i] == null || Values.Text(row[field]) == contents[i]).All(equal => equal), useCurrentQuery);
        }

        /// <summary>Comma-separated "aggregate AS name" pairs computed over the set, such as "Sum(Revenue) AS Total".</summary>
        public DataItem CalcAggregationValues(string sqlExpression)
        {
            DataTable copy = Config.Table.Clone();
            rows.ForEach(row => copy.Rows.Add(row.ItemArray));
            var values = new Dictionary<string, object>();
            foreach (Match part in Regex.Matches(sqlExpression, @"([^,]+?\([^)]*\))\s+AS\s+\[?(\w+)\]?", RegexOptions.IgnoreCase))
            {
                values[part.Groups[2].Value] = copy.Compute(part.Groups[1].Value, "");
            }
            return new DataItem(values);
        }

        private string Act(string action, params object[] arguments)
        {
            Project.Actions.Add(action + ":" + string.Join("|", arguments));
            return action;
        }

        /// <summary>
        /// No dialog appears and no user is asked. The record at the zero-based position
        /// Application.Choice in the current set is taken, or null comes back when
        /// Application.CancelDialogs is set.
        /// </summary>
        public Record DialogSelectRecord(string windowTitle, bool allowUserDefinedSortOrder, int parentHandle) =>
            Project.Application.CancelDialogs ? null : new Record(Config, rows[Project.Application.Choice]);

        public RecordSet DialogSelectRecordMultiple(string windowTitle, bool allowUserDefinedSortOrder, int parentHandle) =>
            Project.Application.CancelDialogs ? null : new RecordSet(Config, new[] { rows[Project.Application.Choice] });

        /// <summary>
        /// No formula editor is shown: the formula comes back unchanged, as if the user had
        /// confirmed it, or "$CANCEL$" comes back when dialogs are cancelled.
        /// </summary>
        public string DialogEditFormula(string windowTitle, string formula, bool useRealData, int allowedResult, int parentHandle) =>
            Project.Application.CancelDialogs ? "$CANCEL$" : formula;

        /// <summary>The user keeps the filter stored in the file, or an empty one.</summary>
        public string DialogFilterAssistant(string windowTitle, string filterStatementFile, bool disableAskString, int parentHandle) =>
            Project.Application.CancelDialogs ? "$CANCEL$" : File.Exists(filterStatementFile) ? File.ReadAllText(filterStatementFile) : "";

        public string DialogFilterGeneral(string windowTitle, string filterStatementFile, bool disableAskString, int parentHandle) =>
            DialogFilterAssistant(windowTitle, filterStatementFile, disableAskString, parentHandle);

        public string DialogFilterSQLQuery(string windowTitle, string filterStatementFile, bool disableAskString, int parentHandle) =>
            DialogFilterAssistant(windowTitle, filterStatementFile, disableAskString, parentHandle);

        /// <summary>
        /// None of these reports, exports, imports, prints or mails take place. Each call only
        /// appends "name:arguments" to Project.Actions and returns true; several also pass the
        /// set's record count.
        /// </summary>
        public bool ExecuteInstantReportByName(string name) => Act(nameof(ExecuteInstantReportByName), name) != null;
        public bool Export(string format) => Act(nameof(Export), format, rows.Count) != null;
        public bool Import(string format) => Act(nameof(Import), format) != null;
        public bool Synchronize(string format) => Act(nameof(Synchronize), format) != null;
        public bool PrintCard(string media, string fileName, bool silent, bool range, string outputFileName, bool modal) => Act(nameof(PrintCard), media, fileName, rows.Count) != null;
        public bool PrintLabel(string media, string fileName, bool silent, bool range, string outputFileName, bool modal) => Act(nameof(PrintLabel), media, fileName, rows.Count) != null;
        public bool PrintReport(string media, string fileName, bool silent, bool range, string outputFileName, bool modal) => Act(nameof(PrintReport), media, fileName, rows.Count) != null;
        public bool RelationalAppend(string name) => Act(nameof(RelationalAppend), name) != null;
        public bool RelationalAppendDirect(object relation, string parameter) => Act(nameof(RelationalAppendDirect), ((Relation)relation).Alias, parameter) != null;
        public bool SendBulkMail(string templatePath, string errorTagFilePath, bool silent, string mailsSentTagFilePath, string fileList, bool showDialog) => Act(nameof(SendBulkMail), templatePath, fileList, rows.Count) != null;
        public bool SendMailDialog(string emailAddress, string subject, string content, string fileList) => Act(nameof(SendMailDialog), emailAddress, subject, content, fileList) != null;
        public bool SendMAPIMail(string emailAddress, string subject, string content, string fileList, bool showDialog) => Act(nameof(SendMAPIMail), emailAddress, subject, content, fileList) != null;
    }

    public class Record
    {
        private bool locked;

        public Record(ViewConfig config, DataRow row)
        {
            Config = config;
            Row = row;
        }

        internal ViewConfig Config { get; }
        public DataRow Row { get; }
        private Project Project => Config.Project;
        public bool Editable => !locked;
        public bool Deletable => !locked;

        public string GetContentsByName(string name) => Values.Text(Row[name]);
        public object GetContentsValueByName(string name) => Row[name] is DBNull ? null : Row[name];
        public bool SetContentsByName(string name, string contents) => Set(name, Values.Parse(contents, Row.Table.Columns[name].DataType));
        public bool SetContentsValueByName(string name, string contents) => SetContentsByName(name, contents);
        public bool SetContentsByNameToNull(string name) => Set(name, DBNull.Value);
        public bool SetContentsByNameFromFile(string name, string filePath) => SetContentsByName(name, File.ReadAllText(filePath));
        public bool SetContentsByFormula(string name, string formula) => Set(name, Evaluate(formula) ?? DBNull.Value);
        public bool SetContentsValueByFormula(string name, string formula) => SetContentsByFormula(name, formula);
        public string GetContentsByFormula(string formula) => Values.Text(Evaluate(formula));
        public object GetContentsValueByFormula(string formula) => Evaluate(formula);

        public string GetContentsByNameToFile(string name, string path)
        {
            File.WriteAllText(path, GetContentsByName(name));
            return path;
        }

        private bool Set(string name, object value)
        {
            Row[name] = value;
            return true;
        }

        /// <summary>A formula is a DataTable expression over the record's fields, such as "Name + ' (' + City + ')'".</summary>
        private object Evaluate(string formula)
        {
            DataTable copy = Row.Table.Clone();
            copy.PrimaryKey = new DataColumn[0];
            copy.Rows.Add(Row.ItemArray);
            copy.Columns.Add(new DataColumn("Formula", typeof(object), formula));
            object value = copy.Rows[0]["Formula"];
            return value is DBNull ? null : value;
        }

        public bool Save()
        {
            // Nothing is written to a database. A new row is added to the view's DataTable, and
            // every pending change of that whole table is accepted.
            if (Row.RowState == DataRowState.Detached) Row.Table.Rows.Add(Row);
            Row.Table.AcceptChanges();
            return true;
        }

        public bool Delete()
        {
            if (locked) return false;
            Row.Delete();
            Row.Table.AcceptChanges();
            return true;
        }

        public bool Lock()
        {
            // The lock is only a flag on this Record object, not on the stored record. Another
            // Record made for the same row is not locked, and CurrentRecord builds a new one on
            // each call.
            if (locked) return false;
            locked = true;
            return true;
        }

        public bool Lock(bool checkForModifiedFields) => (!checkForModifiedFields || Row.RowState != DataRowState.Modified) && Lock();
        public bool Unlock()
        {
            if (!locked) return false;
            locked = false;
            return true;
        }

        public string GetRecordRefDescription() => $"{Config.Name}: {GetContentsByName(Config.PrimaryKeyFldName)}";

        public bool SaveRecordRef(string fileName)
        {
            File.WriteAllText(fileName, $"{Config.Name}|{GetContentsByName(Config.PrimaryKeyFldName)}");
            return true;
        }

        /// <summary>The records of the related view whose foreign field holds this record's field.</summary>
        public RecordSet GetRelationalRecordSet(string relation)
        {
            Relation found = Config.Relations.Items.First(r => r.Alias == relation || r.ForeignViewName == relation);
            ViewConfig foreign = Project.ViewConfigs.Items.First(v => v.Name == found.ForeignViewName);
            object value = Row[found.FieldName];
            return new RecordSet(foreign, foreign.Table.Rows.Cast<DataRow>().Where(r => Equals(r[found.ForeignViewFieldName], value)));
        }

        public RecordSet GetRelationalRecordSet(string relation, int cursorMode) => GetRelationalRecordSet(relation);

        public bool AddToBlacklist(string fieldName) => Project.Blacklist.Add(GetContentsByName(fieldName));
        public bool RemoveFromBlacklist(string fieldName) => Project.Blacklist.Remove(GetContentsByName(fieldName));
        /// <summary>
        /// Favorites, history, the phone manager, dialing, printing and mail do nothing here beyond
        /// appending the action, the record's "view: key" text and the arguments to
        /// Project.Actions. Each returns true.
        /// </summary>
        public bool AddToFavorites() => Act(nameof(AddToFavorites));
        public bool AddToHistory() => Act(nameof(AddToHistory));
        public bool AddToPhoneManager() => Act(nameof(AddToPhoneManager));
        public bool DialNumber(string fieldName) => Act(nameof(DialNumber), GetContentsByName(fieldName));
        public bool PrintCard(string media, string fileName, bool silent, string outputFileName, bool modal) => Act(nameof(PrintCard), media, fileName);
        public bool PrintLabel(string media, string fileName, bool silent, string outputFileName, bool modal) => Act(nameof(PrintLabel), media, fileName);
        public bool PrintReport(string media, string fileName, bool silent, string outputFileName, bool modal) => Act(nameof(PrintReport), media, fileName);
        public bool SendMailDirect(string emailAddress, string subject, string content, string fileList) => Act(nameof(SendMailDirect), emailAddress, subject, content, fileList);
        public bool SendRecordRef(string emailAddress, string subject, string content) => Act(nameof(SendRecordRef), emailAddress, subject, content);
        public bool SendSingleMail(string templatePath, string fileList) => Act(nameof(SendSingleMail), templatePath, fileList);
        public bool SendSingleMailDialog(string templatePath, string fileList) => Act(nameof(SendSingleMailDialog), templatePath, fileList);

        private bool Act(string action, params object[] arguments)
        {
            Project.Actions.Add($"{action}:{GetRecordRefDescription()}:{string.Join("|", arguments)}");
            return true;
        }
    }

    /// <summary>The input form of a view on one record, with the containers that show related records.</summary>
    public class InputForm
    {
        public InputForm(View view, Record record)
        {
            View = view;
            Record = record;
            foreach (Relation relation in view.Config.Relations.Items)
            {
                Containers.Items.Add(new Container(this, relation));
            }
        }

        internal View View { get; }
        public Record Record { get; }
        public ItemList<Container> Containers { get; } = new ItemList<Container>();
        public WebElementList WebElements { get; } = new WebElementList();
        public List<string> CardPages { get; } = new List<string> { "General" };
        public string ActiveCardPage { get; private set; } = "General";
        public string FocusedField { get; private set; }
        public HashSet<string> ShownFields { get; } = new HashSet<string>();

        public string GetContentsByName(string name) => Record.GetContentsByName(name);
        public object GetContentsValueByName(string name) => Record.GetContentsValueByName(name);
        public bool SetContentsByName(string name, string contents) => Record.SetContentsByName(name, contents);
        public bool SetContentsValueByName(string name, string contents) => Record.SetContentsValueByName(name, contents);
        public bool Save() => Record.Save();
        /// <summary>
        /// Both report success without refreshing anything, where the client would redraw the form
        /// and reload its containers.
        /// </summary>
        public bool Update() => true;
        public bool UpdateAllContainers() => true;
        public void ConvertToLatestVersion() { }

        public bool ActivateCardPage(string name)
        {
            if (!CardPages.Contains(name)) return false;
            ActiveCardPage = name;
            return true;
        }

        public bool SetFocusToField(string fieldName, bool selectText)
        {
            if (!View.Config.FldExists(fieldName)) return false;
            FocusedField = fieldName;
            return true;
        }

        public bool ShowField(string fieldName)
        {
            if (!View.Config.FldExists(fieldName)) return false;
            ShownFields.Add(fieldName);
            return true;
        }

        public long GetHwndByName(string fieldName) => View.Config.FldExists(fieldName) ? 0x1000 + View.Config.FldIndex(fieldName) : 0;

        public bool InvokeContextMenu(string name, int action)
        {
            View.Config.Project.Actions.Add($"InvokeContextMenu:{name}:{action}");
            return true;
        }

        /// <summary>The user takes the first record (or the one Choice names) offered in the drop-down.</summary>
        public Record DialogSelectRecordDropDown(object recordSet, long parentControlHandle, string profileName, bool allowUserDefinedSortOrder)
        {
            var records = (RecordSet)recordSet;
            return View.Config.Project.Application.CancelDialogs || !records.MoveFirst() ? null : records.CurrentRecord();
        }
    }

    public class Container
    {
        private readonly InputForm form;
        private readonly Relation relation;
        private RecordSet records;

        public Container(InputForm form, Relation relation)
        {
            this.form = form;
            this.relation = relation;
            records = form.Record.GetRelationalRecordSet(relation.Alias);
        }

        public RecordSet CurrentRecordSetCopy() => records.CreateCopy();
        public RecordSet CurrentRecordSetCopy(int cursorMode) => CurrentRecordSetCopy();
        public Record CurrentRecord() => records.CurrentRecord();
        public bool Update() => (records = form.Record.GetRelationalRecordSet(relation.Alias)) != null;

        /// <summary>1 when the named filter of the related view applies, -1 when it has no such filter.</summary>
        public int SetFilterByName(string name) => records.SetFilterByName(name, true) ? 1 : -1;

        public bool InvokeDataContextMenu(int menuId, string fieldName) => ContextMenu("Data", menuId, fieldName);
        public bool InvokeTitleContextMenu(int menuId, string fieldName) => ContextMenu("Title", menuId, fieldName);

        private bool ContextMenu(string kind, int menuId, string fieldName)
        {
            form.View.Config.Project.Actions.Add($"Invoke{kind}ContextMenu:{relation.Alias}:{menuId}:{fieldName}");
            return true;
        }
    }

    public class WebElement
    {
        public WebElement(string id)
        {
            ID = id;
        }

        public string ID { get; }
    }

    public class WebElementList
    {
        public List<WebElement> Items { get; } = new List<WebElement>();
        public WebElement ItemByName(string webElementId) => Items.FirstOrDefault(e => e.ID == webElementId);
    }

    /// <summary>A link to a record: project, view and the record's key, as text "project|view|key field|key".</summary>
    public class Link
    {
        private readonly Project project;

        public Link(Project project)
        {
            this.project = project;
        }

        public string Project { get; private set; }
        public string ViewName { get; private set; }
        public string PrimaryKeyFldName { get; private set; }
        public string PrimaryKeyFldContent { get; private set; }
        public string ViewFamily => project.ViewConfigs.Items.FirstOrDefault(v => v.Name == ViewName)?.FamilyName;

        public string DisplayText => $"{ViewName}: {PrimaryKeyFldContent}";

        public string GetLinkAsString() => string.Join("|", Project, ViewName, PrimaryKeyFldName, PrimaryKeyFldContent);

        public string SetLinkFromString(string link)
        {
            string[] parts = link.Split('|');
            (Project, ViewName, PrimaryKeyFldName, PrimaryKeyFldContent) = (parts[0], parts[1], parts[2], parts[3]);
            return GetLinkAsString();
        }
    }

    public class LinkList : ItemList<Link>
    {
        private readonly Project project;

        public LinkList(Project project)
        {
            this.project = project;
        }

        public Link NewLink() => new Link(project);

        public bool Add(object link)
        {
            Items.Add((Link)link);
            return true;
        }

        public bool Remove(int index)
        {
            if (Item(index) == null) return false;
            Items.RemoveAt(index - 1);
            return true;
        }
    }
}
