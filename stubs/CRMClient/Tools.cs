// Stand-in for the CRM client: the e-mail tool with its mailings and recipient lists, the
// document manager and the company information, all kept in memory. A failing call leaves its
// reason in the object's LastError.
using System.Data;
using System.Globalization;

namespace CRMClient
{
    public class OLEError
    {
        public int ErrorCode { get; private set; }
        public string ErrorText { get; private set; } = "";
        public string ErrorAppendix { get; private set; } = "";
        public int NativeErrorCode { get; private set; }

        internal bool Set(int code, string text, string appendix = "")
        {
            (ErrorCode, ErrorText, ErrorAppendix, NativeErrorCode) = (code, text, appendix, code == 0 ? 0 : -code);
            return code == 0;
        }
    }

    public class EmailTool
    {
        private readonly Dictionary<string, string> options = new Dictionary<string, string>();

        public string Name => "EmailTool";
        public OLEError LastError { get; } = new OLEError();
        public List<Mailing> Mailings { get; } = new List<Mailing>();
        public List<RecipientList> RecipientLists { get; } = new List<RecipientList>();

        public bool SetOption(string name, string value)
        {
            options[name] = value;
            return LastError.Set(0, "");
        }

        public string Option(string name) => options.TryGetValue(name, out string value) ? value : null;

        public Mailing CreateMailing(string name, string description)
        {
            var mailing = new Mailing(this, $"M{Mailings.Count + 1}", name, description);
            Mailings.Add(mailing);
            return mailing;
        }

        public Mailing GetMailing(string campaignId) => Found(Mailings.FirstOrDefault(m => m.ID == campaignId), campaignId);

        public RecipientList CreateRecipientList(string name, string description, string attributeAssignmentFilePath)
        {
            var list = new RecipientList($"R{RecipientLists.Count + 1}", name, description);
            RecipientLists.Add(list);
            return list;
        }

        public RecipientList GetRecipientList(string receiverListId, string attributeAssignmentFilePath) =>
            Found(RecipientLists.FirstOrDefault(l => l.ID == receiverListId), receiverListId);

        private T Found<T>(T item, string id) where T : class
        {
            LastError.Set(item == null ? 404 : 0, item == null ? $"'{id}' was not found." : "");
            return item;
        }

        public DataCollection GetMailingLists() => new DataCollection(Mailings.Select(m => Item(("ID", m.ID), ("Name", m.Name), ("Status", m.Status))).ToArray());

        public DataCollection GetRecipientLists() => new DataCollection(RecipientLists.Select(l => Item(("ID", l.ID), ("Name", l.Name), ("Count", l.Recipients.Count))).ToArray());

        public DataCollection GetRecipientFolders() => new DataCollection(Item(("ID", "F1"), ("Name", "Standard")));

        internal static DataItem Item(params (string Name, object Value)[] values) => new DataItem(values.ToDictionary(v => v.Name, v => v.Value));
    }

    public class Mailing
    {
        private readonly EmailTool tool;
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Mailing(EmailTool tool, string id, string name, string description)
        {
            this.tool = tool;
            ID = id;
            properties["Name"] = name;
            properties["Description"] = description;
        }

        public string ID { get; }
        public string Name => (string)properties["Name"];

        /// <summary>0 while being edited, 1 once saved.</summary>
        public long Status { get; private set; }
        public OLEError LastError { get; } = new OLEError();
        public List<RecipientList> Lists { get; } = new List<RecipientList>();
        public int Displayed { get; private set; }

        public bool SetProperty(string name, object value)
        {
            properties[name] = value;
            return true;
        }
        public object GetProperty(string name) => properties.TryGetValue(name, out object value) ? value : null;

        public bool AddRecipientList(string recipientListId)
        {
            RecipientList list = tool.RecipientLists.FirstOrDefault(l => l.ID == recipientListId);
            if (list == null) return LastError.Set(404, $"Recipient list '{recipientListId}' was not found.");
            Lists.Add(list);
            return LastError.Set(0, "");
        }

        public string Save()
        {
            Status = 1;
            return ID;
        }

        public bool Display() => ++Displayed > 0;

        public MailingResults GetResults() => new MailingResults(this);
    }

    /// <summary>Results of a mailing, from its lists: addresses without an @ bounce.</summary>
    public class MailingResults
    {
        private readonly Mailing mailing;

        public MailingResults(Mailing mailing)
        {
            this.mailing = mailing;
        }

        public OLEError LastError { get; } = new OLEError();
        private List<Recipient> Recipients => mailing.Lists.SelectMany(l => l.Recipients).Where(r => r.Subscribed).ToList();

        public DataItem GetStatistics() => EmailTool.Item(("Recipients", Recipients.Count), ("Bounces", Recipients.Count(r => !r.Email.Contains("@"))), ("Status", mailing.Status));
        public DataCollection GetMailingRecipients() => new DataCollection(Recipients.Select(r => r.Item()).ToArray());
        public DataCollection GetBounces() => new DataCollection(Recipients.Where(r => !r.Email.Contains("@")).Select(r => r.Item()).ToArray());
        public DataCollection GetReports() => GetReports("Summary");
        public DataCollection GetReports(string reportType) => new DataCollection(EmailTool.Item(("Type", reportType), ("Mailing", mailing.ID), ("Recipients", Recipients.Count)));
    }

    public class Recipient
    {
        public string Email { get; set; }
        public string RecordId { get; set; }
        public bool Subscribed { get; set; } = true;
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        internal DataItem Item()
        {
            var values = new Dictionary<string, object>(Attributes) { ["Email"] = Email, ["RecordId"] = RecordId, ["Subscribed"] = Subscribed };
            return new DataItem(values);
        }
    }

    /// <summary>Recipients by e-mail address, taken from records: the given mail field, else the record's first e-mail field.</summary>
    public class RecipientList
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public RecipientList(string id, string name, string description)
        {
            ID = id;
            properties["Name"] = name;
            properties["Description"] = description;
        }

        public string ID { get; }
        public string Name => (string)properties["Name"];
        public OLEError LastError { get; } = new OLEError();
        public List<Recipient> Recipients { get; } = new List<Recipient>();
        public DataCollection OperationStatus { get; private set; } = new DataCollection();
        public bool Saved { get; private set; }

        public bool SetProperty(string name, object value)
        {
            properties[name] = value;
            return true;
        }
        public object GetProperty(string name) => properties.TryGetValue(name, out object value) ? value : null;

        private static string MailField(Record record, string mailFieldName) =>
            mailFieldName ?? record.Config.Table.Columns.Cast<DataColumn>().First(c => record.Config.FldType(c.Ordinal) == 12).ColumnName;

        private Recipient Find(Record record, string mailFieldName) =>
            Recipients.FirstOrDefault(r => string.Equals(r.Email, record.GetContentsByName(MailField(record, mailFieldName)), StringComparison.OrdinalIgnoreCase));

        private long Report(string operation, IEnumerable<Record> records, Func<Record, bool> apply)
        {
            var results = records.Select(record => (record, done: apply(record))).ToList();
            OperationStatus = new DataCollection(results.Select(r => EmailTool.Item(("Operation", operation), ("RecordId", r.record.GetContentsByName(r.record.Config.PrimaryKeyFldName)), ("Success", r.done))).ToArray());
            return results.Count(r => r.done);
        }

        private static IEnumerable<Record> Records(object recordSet)
        {
            var set = (RecordSet)recordSet;
            for (bool more = set.MoveFirst(); more; more = set.MoveNext()) yield return set.CurrentRecord();
        }

        private bool Add(Record record)
        {
            if (Find(record, null) != null) return false;
            var recipient = new Recipient { Email = record.GetContentsByName(MailField(record, null)), RecordId = record.GetContentsByName(record.Config.PrimaryKeyFldName) };
            Update(record, recipient);
            Recipients.Add(recipient);
            return true;
        }

        private static bool Update(Record record, Recipient recipient)
        {
            if (recipient == null) return false;
            foreach (DataColumn column in record.Row.Table.Columns) recipient.Attributes[column.ColumnName] = record.GetContentsValueByName(column.ColumnName);
            return true;
        }

        public long AddRecord(object record) => Report("Add", new[] { (Record)record }, Add);
        public long AddRecordSet(object recordSet) => Report("Add", Records(recordSet), Add);
        public long UpdateRecord(object record) => Report("Update", new[] { (Record)record }, r => Update(r, Find(r, null)));
        public long UpdateRecordSet(object recordSet) => Report("Update", Records(recordSet), r => Update(r, Find(r, null)));
        public long RemoveRecord(object record, string mailFieldName) => Report("Remove", new[] { (Record)record }, r => Recipients.Remove(Find(r, mailFieldName)));
        public long RemoveRecordSet(object recordSet, string mailFieldName) => Report("Remove", Records(recordSet), r => Recipients.Remove(Find(r, mailFieldName)));

        public bool SubscribeRecord(object record, string mailFieldName) => Subscribe((Record)record, mailFieldName, true);
        public bool UnsubscribeRecord(object record, string mailFieldName) => Subscribe((Record)record, mailFieldName, false);

        private bool Subscribe(Record record, string mailFieldName, bool subscribed)
        {
            Recipient recipient = Find(record, mailFieldName);
            if (recipient == null) return LastError.Set(404, "The record is not in the list.");
            recipient.Subscribed = subscribed;
            return LastError.Set(0, "");
        }

        public DataCollection GetRecipientStatus(object record, string mailFieldName) =>
            new DataCollection(Find((Record)record, mailFieldName) is { } recipient ? new[] { recipient.Item() } : new DataItem[0]);

        public bool ChangeEmailAddress(string currentEmailAddress, string newEmailAddress)
        {
            Recipient recipient = Recipients.FirstOrDefault(r => string.Equals(r.Email, currentEmailAddress, StringComparison.OrdinalIgnoreCase));
            if (recipient == null) return LastError.Set(404, $"'{currentEmailAddress}' is not in the list.");
            recipient.Email = newEmailAddress;
            return LastError.Set(0, "");
        }

        public DataCollection Save()
        {
            Saved = true;
            return OperationStatus;
        }

        public DataCollection GetAllRecipients() => new DataCollection(Recipients.Select(r => r.Item()).ToArray());
        public DataCollection GetAllRecipients(string attributeAssignmentFilePath) => GetAllRecipients();
        public DataCollection GetSubscribers() => new DataCollection(Recipients.Where(r => r.Subscribed).Select(r => r.Item()).ToArray());
        public DataCollection GetSubscribers(string attributeAssignmentFilePath) => GetSubscribers();
        public DataCollection GetUnsubscribers() => new DataCollection(Recipients.Where(r => !r.Subscribed).Select(r => r.Item()).ToArray());
    }

    /// <summary>Appends a file as a new record of the relation's document view, keyed to the record.</summary>
    public class DocMngr
    {
        private readonly Project project;

        public DocMngr(Project project)
        {
            this.project = project;
        }

        public OLEError LastError { get; } = new OLEError();

        public bool AppendFile(object record, object relation, string filePath, string docDescriptionConfig) =>
            AppendFileExt(record, relation, filePath, docDescriptionConfig) != null;

        public Record AppendFileExt(object record, object relation, string filePath, string docDescriptionConfig)
        {
            var owner = (Record)record;
            var link = (Relation)relation;
            if (!File.Exists(filePath))
            {
                LastError.Set(2, "The file was not found.", filePath);
                return null;
            }
            ViewConfig documents = project.ViewConfigs.Items.First(v => v.Name == link.ForeignViewName);
            var document = new Record(documents, documents.Table.NewRow());
            document.Row[link.ForeignViewFieldName] = owner.Row[link.FieldName];
            if (documents.FldExists("File")) document.Row["File"] = filePath;
            if (documents.FldExists("Description")) document.Row["Description"] = docDescriptionConfig ?? Path.GetFileName(filePath);
            if (documents.Table.PrimaryKey[0].DataType == typeof(int)) document.Row[documents.PrimaryKeyFldName] = documents.Table.Rows.Count + 1;
            document.Save();
            LastError.Set(0, "");
            return document;
        }

        public Record AppendFileExt2(string viewName, string recordId, string relationToken, string filePath, string docDescriptionConfig)
        {
            ViewConfig view = project.ViewConfigs.Items.First(v => v.Name == viewName);
            DataRow row = view.Table.Rows.Find(Values.Parse(recordId, view.Table.PrimaryKey[0].DataType));
            Relation relation = view.Relations.Items.FirstOrDefault(r => r.Alias == relationToken);
            if (row == null || relation == null)
            {
                LastError.Set(404, "The record or relation was not found.", $"{viewName}/{recordId}/{relationToken}");
                return null;
            }
            return AppendFileExt(new Record(view, row), relation, filePath, docDescriptionConfig);
        }
    }

    public class CompanyInfo
    {
        public string Company { get; set; } = "Example GmbH";
        public string Company2 { get; set; } = "";
        public string Company3 { get; set; } = "";
        public string Street { get; set; } = "Hauptstraße 1";
        public string ZIP { get; set; } = "50667";
        public string City { get; set; } = "Köln";
        public string Country { get; set; } = "DE";
        public string Phone { get; set; } = "+49 221 000";
        public string Fax { get; set; } = "";
        public string Email { get; set; } = "info@example.de";
        public string Internet { get; set; } = "www.example.de";
        public string Bank { get; set; } = "Sparkasse";
        public string BankCode { get; set; } = "37050198";
        public string AccountNo { get; set; } = "1234567";
        public string IBAN { get; set; } = "DE89370400440532013000";
        public string BIC { get; set; } = "COLSDE33";
        public string VatID { get; set; } = "DE123456789";
        public string Logo { get; set; } = "";
        public string Extra1 { get; set; } = "";
        public string Extra2 { get; set; } = "";
        public UserDefinedList UserDefinedFields { get; } = new UserDefinedList();
    }

    public class UserDefinedItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public int Type { get; set; }
    }

    public class UserDefinedList : ItemList<UserDefinedItem>
    {
        public UserDefinedItem ItemByName(string name) => Items.FirstOrDefault(i => i.Key == name);
    }
}
