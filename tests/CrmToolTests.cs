/*
 * Tests the email tool, document manager, company information and user list of a CRM project. The
 * constructor adds a Companies view with one valid and one invalid mail address, and an empty
 * Documents view joined to it by company ID. The tests reach these through the project wrapper,
 * check their return values and LastError codes, and read back the state the client object keeps,
 * such as tool options, saved recipient lists and new document rows. Several tests depend on the
 * order of calls, because OperationStatus and LastError describe only the latest operation.
 */
using System.Data;
using calvalor.SDK.CRMApplication;
using Record = calvalor.SDK.CRMApplication.Record;

namespace Calvalor.Tests
{
    /// <summary>E-mail tool, document manager, company information and users.</summary>
    public class CrmToolTests
    {
        /// <summary>
        /// A new client per test, so mailings, lists and documents added in one test are not seen
        /// by the next.
        /// </summary>
        private readonly CRMClient.Application client = new();

        /// <summary>
        /// Builds the two tables the tests use; the second company row has an address without an @,
        /// which later counts as the single bounce.
        /// </summary>
        public CrmToolTests()
        {
            var companies = new DataTable("ADR");
            companies.Columns.Add("ID", typeof(int));
            companies.Columns.Add("Name", typeof(string));
            // The extended property sets the field type that the view configuration reports for
            // the Email column.
            companies.Columns.Add("Email", typeof(string)).ExtendedProperties["FldType"] = 12;
            companies.PrimaryKey = new[] { companies.Columns["ID"] };
            companies.Rows.Add(1, "Alpha", "info@alpha.de");
            companies.Rows.Add(2, "Beta", "broken-address");
            // The relation joins Companies.ID to Documents.CompanyID; the document manager uses it
            // to fill CompanyID on appended documents.
            client.CurrentProject.AddView("Companies", companies).Config.Relations.Items.Add(
                new CRMClient.Relation { Alias = "Documents", FieldName = "ID", ForeignViewName = "Documents", ForeignViewFieldName = "CompanyID" });

            var documents = new DataTable("DOC");
            documents.Columns.Add("ID", typeof(int));
            documents.Columns.Add("CompanyID", typeof(int));
            documents.Columns.Add("File", typeof(string));
            documents.Columns.Add("Description", typeof(string));
            documents.PrimaryKey = new[] { documents.Columns["ID"] };
            client.CurrentProject.AddView("Documents", documents);
        }

        /// <summary>
        /// Takes a copy of the Companies view's current record set, so the tests move through
        /// records without changing the view's own set.
        /// </summary>
        private async Task<RecordSet> Companies(Project project) => await (await (await project.Views).ItemByName("Companies")).CurrentRecordSetCopy();

        [Fact]
        public async Task CreatesAndFindsMailingsAndLists()
        {
            EmailTool tool = await (await CrmModule.Project(client)).EmailTool;

            Assert.Equal("EmailTool", tool.Name);
            // The option is written through to the client's email tool and read back there by
            // name.
            Assert.True(await tool.SetOption("Sender", "news@example.de"));
            Assert.Equal("news@example.de", client.CurrentProject.EmailTool.Option("Sender"));
            EmailToolMailing mailing = await tool.CreateMailing("Spring", "Newsletter");
            EmailToolRecipientList list = await tool.CreateRecipientList("Customers", "All", null);
            // GetProperty returns a task that has already finished here, so its Result can be read
            // without waiting.
            Assert.Equal("Spring", (await tool.GetMailing(mailing.ID)).GetProperty("Name").Result);
            Assert.Equal(list.ID, (await tool.GetRecipientList(list.ID, null)).ID);

            Assert.Null(await tool.GetMailing("nope"));
            // An unknown ID gives null instead of throwing and leaves a 404 error in LastError.
            Assert.Equal((404, "'nope' was not found."), (tool.LastError.ErrorCode, tool.LastError.ErrorText));
            DataCollection lists = await tool.GetRecipientLists();
            Assert.Equal(1, await lists.Count);
            Assert.Equal("Customers", await (await lists.CurrentItem).GetContentsValueByName<string>("Name"));
            Assert.Equal(1, await (await tool.GetMailingLists()).Count);
            // A recipient folder named "Standard" is present without any call that creates one.
            Assert.Equal("Standard", await (await (await tool.GetRecipientFolders()).CurrentItem).GetContentsValueByName<string>("Name"));
        }

        [Fact]
        public async Task SendsAMailingToItsLists()
        {
            Project project = await CrmModule.Project(client);
            EmailTool tool = await project.EmailTool;
            EmailToolRecipientList list = await tool.CreateRecipientList("Customers", "All", null);
            // Both company rows are added, so the call returns 2.
            Assert.Equal(2, await list.AddRecordSet(await Companies(project)));
            EmailToolMailing mailing = await tool.CreateMailing("Spring", "Newsletter");

            Assert.True(await mailing.SetProperty("Subject", "Hello"));
            Assert.Equal("Hello", await mailing.GetProperty("Subject"));
            // An unknown list ID returns false with error 404; the next call that succeeds resets
            // the code to 0.
            Assert.False(await mailing.AddRecipientList("R99"));
            Assert.Equal(404, mailing.LastError.ErrorCode);
            Assert.True(await mailing.AddRecipientList(list.ID));
            Assert.Equal(0, mailing.LastError.ErrorCode);
            // Tuple parts are evaluated left to right, so Status is read as 0 before Save runs,
            // Save returns the mailing ID, and Status reads as 1 after it.
            Assert.Equal((0L, mailing.ID, 1L), (mailing.Status, await mailing.Save(), mailing.Status));
            Assert.True(await mailing.Display());

            EmailToolMailingResults results = await mailing.GetResults();
            DataItem statistics = await results.GetStatistics();
            // Two recipients were sent to and one bounced, the company row with the invalid
            // address.
            Assert.Equal((2, 1), (await statistics.GetContentsValueByName<int>("Recipients"), await statistics.GetContentsValueByName<int>("Bounces")));
            DataCollection bounces = await results.GetBounces();
            Assert.Equal("broken-address", await (await bounces.CurrentItem).GetContentsValueByName<string>("Email"));
            Assert.Equal(2, await (await results.GetMailingRecipients()).Count);
            Assert.Equal("Opens", await (await (await results.GetReports("Opens")).CurrentItem).GetContentsValueByName<string>("Type"));
            Assert.Equal(0, results.LastError.ErrorCode);
        }

        [Fact]
        public async Task KeepsTheRecipientsOfAList()
        {
            Project project = await CrmModule.Project(client);
            EmailToolRecipientList list = await (await project.EmailTool).CreateRecipientList("Customers", "All", null);
            RecordSet companies = await Companies(project);
            Record alpha = await companies.CurrentRecord;

            Assert.Equal(1, await list.AddRecord(alpha));
            // The first company is already on the list from AddRecord, so only the second one is
            // added and the call returns 1.
            Assert.Equal(1, await list.AddRecordSet(companies));
            // OperationStatus describes only the last call: one entry per record, with the
            // duplicate failing and the new record succeeding.
            DataCollection status = list.OperationStatus;
            Assert.Equal(2, await status.Count);
            Assert.True(await status.MoveLast());
            Assert.True(await (await status.CurrentItem).GetContentsValueByName<bool>("Success"));
            Assert.True(await status.MovePrevious());
            Assert.False(await (await status.CurrentItem).GetContentsValueByName<bool>("Success"));
            // MovePrevious returns false once the cursor is on the first entry.
            Assert.False(await status.MovePrevious());
            var operations = new List<string>();
            // Enumeration starts from the first entry whatever the cursor position, so the record
            // IDs come back in row order, "1" then "2".
            await foreach (DataItem item in status) operations.Add(await item.GetContentsValueByName<string>("RecordId"));
            Assert.Equal(new[] { "1", "2" }, operations);

            Assert.True(await list.SetProperty("Name", "Clients"));
            Assert.Equal("Clients", await list.GetProperty("Name"));
            Assert.True(await list.UnsubscribeRecord(alpha, "Email"));
            // After one unsubscribe there is one subscriber and one unsubscriber, and both still
            // count among all recipients.
            Assert.Equal((1, 1, 2), (await (await list.GetSubscribers()).Count, await (await list.GetUnsubscribers()).Count, await (await list.GetAllRecipients()).Count));
            Assert.False(await (await (await list.GetRecipientStatus(alpha, "Email")).CurrentItem).GetContentsValueByName<bool>("Subscribed"));
            Assert.True(await list.SubscribeRecord(alpha, null));
            Assert.True(await list.ChangeEmailAddress("info@alpha.de", "new@alpha.de"));
            Assert.False(await list.ChangeEmailAddress("info@alpha.de", "x@alpha.de"));
            Assert.Equal(404, list.LastError.ErrorCode);
            // The record has not changed since it was added, so nothing is updated. After the name
            // changes, UpdateRecordSet counts only that one record.
            Assert.Equal(0, await list.UpdateRecord(alpha));
            await alpha.SetContentsByName("Name", "Alpha AG");
            Assert.Equal(1, await list.UpdateRecordSet(companies));
            Assert.Equal(1, await list.RemoveRecord(await companies.CurrentRecord, "Email"));
            Assert.Equal(0, await list.RemoveRecordSet(companies, "Email"));
            Assert.Equal("new@alpha.de", await (await (await list.GetAllRecipients()).CurrentItem).GetContentsValueByName<string>("Email"));
            // Save returns a collection with two entries and marks the client's first list as
            // saved.
            Assert.Equal(2, await (await list.Save()).Count);
            Assert.True(client.CurrentProject.EmailTool.RecipientLists[0].Saved);
        }

        [Fact]
        public async Task AppendsFilesToRecords()
        {
            Project project = await CrmModule.Project(client);
            DocMngr documents = await project.DocMngr;
            Record alpha = await (await Companies(project)).CurrentRecord;
            Relation relation = await (await (await (await (await project.Views).ItemByName("Companies")).Config).Relations).Item(1);
            string file = Path.Combine(client.AppDir, "offer.pdf");
            // The file has to exist on disk for the append calls to succeed.
            File.WriteAllText(file, "offer");

            Assert.True(await documents.AppendFile(alpha, relation, file, "Offer"));
            // With a null description, the file name is used as the description, as the next line
            // checks.
            Record second = await documents.AppendFileExt(alpha, relation, file, null);
            Assert.Equal(("1", "offer.pdf"), (await second.GetContentsByName("CompanyID"), await second.GetContentsByName("Description")));
            // This form takes the view name, key value and relation alias as strings, so it works
            // without a record or relation object.
            Record third = await documents.AppendFileExt2("Companies", "2", "Documents", file, "Plan");
            Assert.Equal("2", await third.GetContentsByName("CompanyID"));
            // Three successful appends give three rows in the Documents table, which is the second
            // view config.
            Assert.Equal(3, client.CurrentProject.ViewConfigs.Item(2).Table.Rows.Count);

            // A missing file gives null, and LastError carries code 2, the path as appendix and a
            // native code of -2.
            Assert.Null(await documents.AppendFileExt(alpha, relation, "/missing.pdf", null));
            OLEError error = await documents.LastError;
            Assert.Equal((2, "The file was not found.", "/missing.pdf", -2), (error.ErrorCode, error.ErrorText, error.ErrorAppendix, error.NativeErrorCode));
            // No company has key "9", so the call returns null and sets error 404.
            Assert.Null(await documents.AppendFileExt2("Companies", "9", "Documents", file, null));
            Assert.Equal(404, (await documents.LastError).ErrorCode);
        }

        [Fact]
        public async Task ReadsTheCompanyInformation()
        {
            // The field is added to the client before the wrapper is built, so it appears in
            // UserDefinedFields.
            client.CurrentProject.CompanyInfo.UserDefinedFields.Items.Add(new CRMClient.UserDefinedItem { Key = "Founded", Value = "1999", Type = 4 });
            CompanyInfo info = await (await CrmModule.Project(client)).CompanyInfo;

            // These values are not set in the test; they come from the company information the
            // client already holds.
            Assert.Equal(("Example GmbH", "Hauptstraße 1", "50667", "Köln", "DE"), (info.Company, info.Street, info.ZIP, info.City, info.Country));
            Assert.Equal(("Sparkasse", "DE89370400440532013000", "COLSDE33", "DE123456789"), (info.Bank, info.IBAN, info.BIC, info.VatID));
            Assert.Equal(("+49 221 000", "info@example.de", "www.example.de", ""), (info.Phone, info.Email, info.Internet, info.Logo));
            ListCompanyInfoUserDefined fields = await info.UserDefinedFields;
            CompanyInfoUserDefinedItem founded = await fields.ItemByName("Founded");
            // The single field added above gives a count of 1, and its value and type read back as
            // they were stored.
            Assert.Equal((1, "1999", 4), (await fields.Count, founded.Value, founded.Type));
            var keys = new List<string>();
            await foreach (CompanyInfoUserDefinedItem item in fields) keys.Add(item.Key);
            Assert.Equal(new[] { "Founded" }, keys);
        }

        [Fact]
        public async Task ListsTheUsers()
        {
            Users users = await (await CrmModule.Project(client)).Users;
            var names = new List<string>();
            await foreach (User user in users) names.Add(user.Name);

            // Enumeration gives the two users the client holds, in order.
            Assert.Equal(new[] { "admin", "sales" }, names);
            // Indexes are 1-based, so 3 is one past the last user and gives null instead of
            // throwing.
            Assert.Null(await users.Item(3));
        }
    }
}
