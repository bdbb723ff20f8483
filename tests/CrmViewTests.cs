/*
 * Tests views, view configuration, record sets, records, input forms and containers over two
 * tables held by the client project. The constructor adds three Companies rows with field metadata
 * such as length, caption, decimals, read-only and field type, together with sort orders,
 * duplicate-check fields, a named filter, codes, an address info and a People relation to
 * Contacts. Tests read the project through CrmModule and compare wrapper results with the
 * underlying DataTables via `data`. Two tests build a client with an older product version and
 * check that some members throw NotSupportedException while others still work.
 */
using System.Data;
using calvalor.SDK.CRMApplication;
using Record = calvalor.SDK.CRMApplication.Record;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.Shared.Enums;

namespace Calvalor.Tests
{
    /// <summary>Views, view configuration, record sets, records, input forms and containers.</summary>
    public class CrmViewTests
    {
        /// <summary>
        /// A new client per test, so filters, edits and deletions from one test do not reach
        /// another.
        /// </summary>
        private readonly CRMClient.Application client = new();
        /// <summary>
        /// Points at the client's project, letting the asserts read its tables, action log and
        /// blacklist directly.
        /// </summary>
        private readonly CRMClient.Project data;

        public CrmViewTests()
        {
            data = client.CurrentProject;
            var companies = new DataTable("ADR");
            companies.Columns.Add("ID", typeof(int));
            // Field metadata set here is read back through the configuration by 0-based index: ID
            // 0, Name 1, City 2, Email 3, Phone 4, Revenue 5, Created 6. For example FldLen(1)
            // gives 50 and FldDec(5) gives 2.
            companies.Columns.Add("Name", typeof(string)).MaxLength = 50;
            companies.Columns.Add("City", typeof(string)).Caption = "Ort";
            companies.Columns.Add("Email", typeof(string)).ExtendedProperties["FldType"] = 12;
            companies.Columns.Add("Phone", typeof(string)).ExtendedProperties["FldType"] = 9;
            companies.Columns.Add("Revenue", typeof(decimal)).ExtendedProperties["Dec"] = 2;
            companies.Columns.Add("Created", typeof(DateTime)).ReadOnly = true;
            companies.PrimaryKey = new[] { companies.Columns["ID"] };
            companies.Rows.Add(1, "Alpha", "Köln", "info@alpha.de", "+49 221 1234", 100.5m, new DateTime(2020, 1, 1));
            companies.Rows.Add(2, "Beta", "Bonn", "mail@beta.de", "0228 99", 50m, new DateTime(2021, 1, 1));
            companies.Rows.Add(3, "Gamma", "Köln", "gamma@x.de", "0221 77", 10m, new DateTime(2022, 1, 1));
            CRMClient.View view = data.AddView("Companies", companies);
            // Sort orders are chosen by 1-based number, with a minus sign for descending: -1 sorts
            // by Name descending so the first record has Name "Gamma", and -2 sorts by Revenue
            // descending so the first record has Name "Alpha" (100.5).
            view.Config.SortOrders.AddRange(new[] { "Name", "Revenue" });
            view.Config.DupeCheckFields.AddRange(new[] { "Name", "City" });
            // Two of the three rows are in that city, so this named filter leaves 2 records.
            view.Config.NamedFilters["Cologne"] = "City = 'Köln'";
            view.Config.Codes["City"] = new[] { "Köln", "Bonn" };
            view.Config.AddressInfos.Items.Add(new CRMClient.AddressInfo { ID = "1", Name = "Main", FldCity = "City" });
            // Joins a company's ID to Contacts.CompanyID; the first company has two contacts,
            // which is the count the relational record set returns.
            view.Config.Relations.Items.Add(new CRMClient.Relation { Alias = "People", FieldName = "ID", ForeignViewName = "Contacts", ForeignViewFieldName = "CompanyID" });

            var contacts = new DataTable("KON");
            contacts.Columns.Add("ID", typeof(int));
            contacts.Columns.Add("CompanyID", typeof(int));
            contacts.Columns.Add("Name", typeof(string));
            contacts.PrimaryKey = new[] { contacts.Columns["ID"] };
            contacts.Rows.Add(10, 1, "Ada");
            contacts.Rows.Add(11, 1, "Bob");
            contacts.Rows.Add(12, 2, "Cy");
            // Among the first company's two contacts only one name starts with B, so the container
            // filter leaves one record.
            data.AddView("Contacts", contacts).Config.NamedFilters["B"] = "Name LIKE 'B%'";
        }

        private async Task<ListViews> Views() => await (await CrmModule.Project(client)).Views;

        private async Task<RecordSet> Companies() => await (await (await Views()).ItemByName("Companies")).CurrentRecordSetCopy();

        [Fact]
        public async Task ListsAndControlsTheViews()
        {
            ListViews views = await Views();
            // Two views were added in the constructor, and enumeration keeps that order.
            Assert.Equal(2, await views.Count);
            var names = new List<string>();
            await foreach (View each in views) names.Add(each.Name);
            Assert.Equal(new[] { "Companies", "Contacts" }, names);

            View view = await views.Item(1);
            Assert.Equal(("Companies", 3), (view.Name, await view.RecCount));
            // Before a tag is set, the lookup by tag ID matches the view name.
            Assert.Equal("Companies", (await views.ItemByTagID("Companies")).Name);
            await view.TagIDSet("T1");
            await view.EditmodeSet(true);
            await view.ViewModeSet(ViewMode.GetFromInt(2));
            Assert.Equal(("T1", true, 2), (await view.TagID, await view.Editmode, (await view.ViewMode).id));
            Assert.True(await (await views.Item(2)).Activate());
            Assert.Equal("Contacts", (await views.ActiveView).Name);

            RecordSet current = await view.CurrentRecordSet;
            // The filter is set on the view's own record set, not a copy, so the view reports it
            // as active with 2 records, and a new FullDynamic copy also has 2.
            await current.SetFilterByName("Cologne");
            Assert.Equal((true, 2), (await view.FilterActive, await view.FilterRecCount));
            Assert.Equal(2, await (await view.CurrentRecordSetCopy(CRMCursorMode.FullDynamic)).RecCount);
            Assert.True(await view.StartEditNew() && await view.Update() && await view.InvokeMenu(5, false));
            await view.EditMailTemplate("mail.tpl");
            // Calls that have no result for the test to read are checked through the client's
            // action log.
            Assert.Contains("EditMailTemplate:mail.tpl", data.Actions);

            Assert.True(await views.CloseActiveView());
            Assert.Equal(1, await views.Count);
            await view.Close();
            Assert.Equal(0, await views.Count);
        }

        [Fact]
        public async Task DescribesTheViewConfiguration()
        {
            ViewConfig config = await (await (await Views()).Item(1)).Config;

            // The table name and primary key come from the DataTable; with no separate row-ID
            // field, the primary key name is reported again.
            Assert.Equal((7, "ADR", "ID", "ID", "Companies"), (config.FldCount, config.DBTableName, config.PrimaryKeyFldName, config.RowIDFldName, config.FamilyName));
            Assert.Same(DBTableType.GetFromInt(0), config.DBTableType);
            Assert.Equal(("City", "Ort", "Ort", 50, 2), (await config.FldName(2), await config.FldAlias(2), await config.FldAliasByName("City"), await config.FldLen(1), await config.FldDec(5)));
            Assert.Same(FldType.GetFromInt(12), await config.FldType(3));
            Assert.Same(FldType.GetFromInt(2), await config.FldType(1));
            Assert.Same(FldTypePhys.GetFromInt(5), await config.FldTypePhys(5));
            Assert.Equal((true, false, true, 6), (await config.FldReadOnly(6), await config.FldReadOnly(0), await config.FldExists("Phone"), await config.FldIndex("Created")));
            // The sort order index is 0-based here, so 1 gives the second entry, Revenue. The
            // duplicate-check fields are joined with a semicolon.
            Assert.Equal(("Revenue", 2, "Name;City"), (await config.SortOrderName(1), config.SortOrderCount, await config.DupeCheckCriteria()));
            Assert.False(config.SupportsRecycleBin);

            ListRelations relations = await config.Relations;
            Relation relation = await relations.Item(1);
            Assert.Equal(("People", "Contacts", "CompanyID", "ID"), (relation.Alias, relation.ForeignViewName, relation.ForeignViewFieldName, relation.FieldName));
            Assert.Same(RelationType.OneToMany, relation.RelType);
            ListAddressInfos addresses = await config.AddressInfos;
            // The default country and the lookup from the user country code come from the
            // configuration, not from this test's setup.
            Assert.Equal(("Main", "City", "DE", "AT"), ((await addresses.ItemByID("1")).Name, (await addresses.Item(1)).FldCity, addresses.DefaultISOCountry, await addresses.GetISOCountryFromUserCountryCode("A")));
            ListCodeDefinitions codes = await config.CodeDefinitions("City");
            // The code list keeps the order given, and Item is 1-based, so 2 gives the second
            // code.
            Assert.Equal((2, "Bonn"), (await codes.Count, await codes.Item(2)));

            ListViewConfigs configs = await (await CrmModule.Project(client)).ViewConfigs;
            Assert.Equal("Contacts", (await configs.Item(2)).Name);
            // Sort order -1 is Name descending, so the first record is Gamma.
            Assert.Equal("Gamma", await (await (await config.CreateRecordSet(-1)).CurrentRecord).GetContentsByName("Name"));
            // The filter name is padded with spaces and still matches, so the name is trimmed;
            // with Name descending, Gamma comes first of the two.
            RecordSet cologne = await config.CreateRecordSet(RecordSetFilterType.SetFilterByName, " Cologne ", -1);
            Assert.Equal((2, "Gamma"), (await cologne.RecCount, await (await cologne.CurrentRecord).GetContentsByName("Name")));
            Assert.Equal(1, await (await config.CreateRecordSet(RecordSetFilterType.SetFilterByPrimaryKey, "2")).RecCount);
        }

        [Fact]
        public async Task GuardsConfigurationMembersOfNewerVersions()
        {
            // The major version is put in the upper 16 bits; at 11, the newer members checked
            // below are refused.
            var older = new CRMClient.Application { ProductVersion = 11 << 16 };
            older.CurrentProject.AddView("Companies", data.ViewConfigs.Item(1).Table).Config.SortOrders.AddRange(new[] { "Name", "Revenue" });
            ViewConfig config = await (await (await (await CrmModule.Project(older)).Views).Item(1)).Config;

            await Assert.ThrowsAsync<NotSupportedException>(() => config.FldIndex("Name"));
            await Assert.ThrowsAsync<NotSupportedException>(() => config.FldCaseSensitive(0));
            // Creating a record set with a sort order still works on the older version and reports
            // order 2.
            RecordSet sorted = await config.CreateRecordSet(2);
            Assert.Equal(2, await sorted.SortOrder);
            // Only the first row has revenue above 60 (100.5), so the filter leaves one record.
            Assert.Equal(1, await (await config.CreateRecordSet(RecordSetFilterType.SetFilter, "Revenue > 60")).RecCount);
            // Aggregation is one of the members refused on the older version.
            await Assert.ThrowsAsync<NotSupportedException>(() => sorted.CalcAggregationValues("Sum(Revenue) AS Total"));
        }

        [Fact]
        public async Task FiltersAndWalksRecordSets()
        {
            RecordSet records = await Companies();
            Assert.True(await records.HasMultipleRecords);
            Assert.True(await records.MoveLast());
            // MoveNext past the last record returns false and leaves the cursor on Gamma.
            Assert.False(await records.MoveNext());
            Assert.Equal("Gamma", await (await records.CurrentRecord).GetContentsByName("Name"));
            var names = new List<string>();
            // Enumeration starts from the first record even though the cursor is on the last one.
            await foreach (Record record in records) names.Add(await record.GetContentsByName("Name"));
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, names);

            // Revenue 100.5 and 50 pass, 10 does not, so 2 records remain.
            Assert.True(await records.SetFilter("Revenue >= 50"));
            Assert.Equal(2, await records.RecCount);
            // Each new filter replaces the previous one: the SQL filter keeps the two rows in that
            // city, with the first company first.
            Assert.True(await records.SetFilterDirectSQL("SELECT * FROM ADR WHERE City = 'Köln'", true));
            Assert.Equal("Alpha", await (await records.CurrentRecord).GetContentsByName("Name"));
            Assert.True(await records.SetFilterDynamic(RecordSetFilterType.SetFilterByPrimaryKey, "3"));
            Assert.Equal(1, await records.RecCount);
            // An unknown filter name returns false instead of throwing.
            Assert.False(await records.SetFilterByName("Unknown"));
            Assert.True(await records.SetFilterByGeo(GeoFilterType.LinearDistance, GeoFilterOperation.WithinRadius, NotGeocodedRecordAction.ShowVisually, GeoMultipleResultAction.ShowSelectionDialog, "Main", "Köln", 5));
            // No record has geo coordinates, so the distance filter leaves nothing.
            Assert.Equal(0, await records.RecCount);
            // A filter type that is not one of the known kinds throws ArgumentOutOfRangeException.
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => records.SetFilterDynamic(new RecordSetFilterType("Other", "Other"), "x"));

            RecordSet all = await Companies();
            await all.SortOrderSet(-2);
            Assert.Equal("Alpha", await (await all.CurrentRecord).GetContentsByName("Name"));
            Assert.Equal(3, await (await all.CreateCopy()).RecCount);
            // The address given differs from the stored one only in letter case and still matches,
            // moving the cursor to Beta.
            Assert.True(await all.FindRecordByEmail("MAIL@beta.de", false));
            Assert.Equal("Beta", await (await all.CurrentRecord).GetContentsByName("Name"));
            // The number given uses a hyphen where the stored one has a space, and still matches
            // Gamma.
            Assert.True(await all.FindRecordByPhoneNumber("0221-77", true));
            Assert.Equal("Gamma", await (await all.CurrentRecord).GetContentsByName("Name"));
            // The first argument is an ID to leave out of the check. With "9" the first company is
            // found as a duplicate; with "1" it is its own row, so no match is left.
            Assert.True(await all.FindRecordByDupeCheckCriteria("9", "Alpha", "Köln"));
            Assert.False(await all.FindRecordByDupeCheckCriteria("1", "Alpha", "Köln"));
            DataItem totals = await all.CalcAggregationValues("Sum(Revenue) AS Total, Count(ID) AS Number");
            // Sum is 100.5 + 50 + 10 = 160.5 and the count is 3.
            Assert.Equal((160.5m, 3), (await totals.GetContentsValueByName<decimal>("Total"), await totals.GetContentsValueByName<int>("Number")));
            Assert.Equal(3, await totals.GetContentsValueByName(CLType.number, "Number"));
        }

        [Fact]
        public async Task RunsTheRecordSetActionsAndDialogs()
        {
            RecordSet records = await Companies();
            Assert.True(await records.Export("csv") && await records.Import("csv") && await records.Synchronize("x") && await records.ExecuteInstantReportByName("List"));
            Assert.True(await records.PrintReport(PrintOutputMedia.PDF, "report.lst", true, false));
            Assert.True(await records.SendMailDialog("Hi", "Body", new[] { "a@x.de" }));
            Assert.True(await records.SendBulkMail("letter.tpl", "errors.txt", files: new[] { "a.pdf" }));
            Assert.True(await records.RelationalAppend("People"));
            Assert.Equal(3, await records.RecCountWithoutGeoCoordinates("Main"));
            // The export entry records the format and the record count, here 3.
            Assert.Contains("Export:csv|3", data.Actions);
            // The mail dialog entry lists the recipients with a TO prefix, then subject and body,
            // separated by pipes.
            Assert.Contains("SendMailDialog:TO:a@x.de|Hi|Body|", data.Actions);

            Assert.Equal("Name = 'x'", (await records.DialogEditFormula("Formula", "Name = 'x'")).Value);
            string filterFile = Path.Combine(client.AppDir, "filter.txt");
            File.WriteAllText(filterFile, "City = 'Bonn'");
            // The filter assistant returns the filter text read from the given file.
            Assert.Equal("City = 'Bonn'", (await records.DialogFilterAssistant("Filter", filterFile)).Value);
            Assert.Equal("Alpha", await (await records.DialogSelectRecord("Pick")).GetContentsByName("Name"));
            Assert.Equal(1, await (await records.DialogSelectRecordMultiple("Pick")).RecCount);
            // From here on the client cancels every dialog: the SQL dialog reports IsCanceled and
            // the record picker returns null.
            client.CancelDialogs = true;
            Assert.True((await records.DialogFilterSQLQuery("Filter", filterFile)).IsCanceled);
            Assert.Null(await records.DialogSelectRecord("Pick"));

            Record added = await records.NewRecord();
            await added.SetContentsValueByName("ID", "4");
            Assert.True(await added.Save());
            Assert.True(await records.DeleteAllRecords());
            Assert.Equal(1, data.ViewConfigs.Item(1).Table.Rows.Count);
        }

        [Fact]
        public async Task ReadsAndWritesRecords()
        {
            RecordSet records = await Companies();
            Record alpha = await records.CurrentRecord;

            Assert.Equal(100.5m, await alpha.GetContentsValueByName<decimal>("Revenue"));
            Assert.Equal(1, await alpha.GetContentsValueByName(CLType.number, "ID"));
            Assert.Equal(0, await alpha.GetContentsValueByName<int>("Name"));
            Assert.True(await alpha.SetContentsByName("Revenue", "12.25"));
            Assert.Equal("12.25", await alpha.GetContentsByName("Revenue"));
            Assert.Equal("Alpha (Köln)", await alpha.GetContentsByFormula("Name + ' (' + City + ')'"));
            Assert.Equal(24.5m, await alpha.GetContentsValueByFormula<decimal>("Revenue * 2"));
            Assert.True(await alpha.SetContentsByFormula("Name", "'New ' + Name"));
            Assert.True(await alpha.SetContentsByNameToNull("Email"));
            // After setting the field to null, it reads back as an empty string.
            Assert.Equal("", await alpha.GetContentsByName("Email"));
            string file = Path.Combine(client.AppDir, "name.txt");
            Assert.Equal(file, await alpha.GetContentsByNameToFile("Name", file));
            Assert.True(await alpha.SetContentsByNameFromFile("City", file));
            Assert.Equal("New Alpha", await alpha.GetContentsByName("City"));
            Assert.True(await alpha.Save());

            // While locked, the record is neither editable nor deletable, and Delete returns
            // false; after Unlock it is deletable again.
            Assert.True(await alpha.Lock(true));
            Assert.False(await alpha.Editable);
            Assert.False(await alpha.Delete());
            Assert.True(await alpha.Unlock());
            Assert.True(await alpha.Deletable);

            // The description is the view name and key value joined by a colon.
            Assert.Equal("Companies: 1", await alpha.GetRecordRefDescription());
            Assert.True(await alpha.SaveRecordRef(file));
            // The saved reference uses a pipe between view name and key and replaces what the file
            // held before.
            Assert.Equal("Companies|1", File.ReadAllText(file));
            RecordSet people = await alpha.GetRelationalRecordSet("People");
            Assert.Equal(2, await people.RecCount);
            Assert.True(await alpha.AddToBlacklist("Phone"));
            // Adding the Phone field puts that field's value on the project's blacklist.
            Assert.Contains("+49 221 1234", data.Blacklist);
            Assert.True(await alpha.RemoveFromBlacklist("Phone"));
            Assert.True(await alpha.AddToFavorites() && await alpha.AddToHistory() && await alpha.AddToPhoneManager() && await alpha.DialNumber("Phone"));
            Assert.True(await alpha.PrintCard(PrintOutputMedia.PDF, "card.lst", true) && await alpha.SendRecordRef("a@x.de", "S", "C"));
            Assert.True(await alpha.SendMailDirect("S", "C", new[] { "a@x.de" }, null, new[] { "b@x.de" }));
            // The CC argument is null and does not appear; TO and BCC are joined with semicolons
            // after the record description.
            Assert.Contains("SendMailDirect:Companies: 1:TO:a@x.de;BCC:b@x.de|S|C|", data.Actions);
            Assert.True(await alpha.SendSingleMail("letter.tpl", new[] { "a.pdf", "b.pdf" }));
            // Attachment names are joined with semicolons after the template name.
            Assert.Contains("SendSingleMail:Companies: 1:letter.tpl|a.pdf;b.pdf", data.Actions);
            Assert.True(await alpha.Delete());
        }

        [Fact]
        public async Task EditsThroughTheInputFormAndItsContainers()
        {
            View view = await (await Views()).ItemByName("Companies");
            // Edit mode opens the form on the view's current record, the first company.
            InputForm form = await view.CurrentInputForm(InputFormMode.EditMode);

            Assert.Equal("Alpha", await form.GetContentsByName("Name"));
            Assert.Equal(100.5m, await form.GetContentsValueByName<decimal>("Revenue"));
            Assert.Equal("Alpha", await form.GetContentsValueByName(CLType.@string, "Name"));
            Assert.True(await form.SetContentsByName("Name", "Omega") && await form.SetContentsValueByName("Revenue", "1.5") && await form.Save());
            // Save writes to the first row of the underlying table.
            Assert.Equal("Omega", data.ViewConfigs.Item(1).Table.Rows[0]["Name"]);
            Assert.True(await form.ActivateCardPage("General"));
            Assert.False(await form.ActivateCardPage("Missing"));
            Assert.True(await form.SetFocusToField("City", true) && await form.ShowField("Phone") && await form.Update() && await form.UpdateAllContainers());
            Assert.False(await form.ShowField("Missing"));
            Assert.Equal(0x1002, await form.GetHwndByName("City"));
            Assert.True(await form.InvokeContextMenu("Name", 2));
            await form.ConvertToLatestVersion();
            // Returns the current record of the set it is given; that set is read after the save,
            // so it shows the new name.
            Record picked = await form.DialogSelectRecordDropDown(await Companies());
            Assert.Equal("Omega", await picked.GetContentsByName("Name"));

            ListContainers containers = await form.Containers;
            Container people = await containers.Item(1);
            // The form has one container, which shows the current company's related contacts, the
            // first contact first.
            Assert.Equal((1, "Ada"), (await containers.Count, await (await people.CurrentRecord).GetContentsByName("Name")));
            Assert.Same(ContainerSetFilterResult.Success, await people.SetFilterByName("B"));
            Assert.Equal(1, await (await people.CurrentRecordSetCopy()).RecCount);
            // An unknown filter name gives the FilterNotFound result instead of throwing.
            Assert.Same(ContainerSetFilterResult.FilterNotFound, await people.SetFilterByName("Missing"));
            Assert.True(await people.Update() && await people.InvokeDataContextMenu(3, "Name") && await people.InvokeTitleContextMenu(4, "Name"));

            InputForm blank = await view.CurrentInputForm(InputFormMode.NewRecordMode);
            // New-record mode adds a row, so the table grows from 3 to 4.
            Assert.True(await blank.SetContentsValueByName("ID", "9") && await blank.Save());
            Assert.Equal(4, data.ViewConfigs.Item(1).Table.Rows.Count);
            // Looking up a web element that is not on the form gives null.
            Assert.Null((await (await form.WebElements).ItemByName("map")));
        }

        [Fact]
        public async Task GuardsInputFormMembersOfNewerVersions()
        {
            var older = new CRMClient.Application { ProductVersion = 11 << 16 };
            older.CurrentProject.AddView("Companies", data.ViewConfigs.Item(1).Table);
            View view = await (await (await CrmModule.Project(older)).Views).Item(1);
            InputForm form = await view.CurrentInputForm(InputFormMode.EditMode);

            await Assert.ThrowsAsync<NotSupportedException>(() => form.GetHwndByName("Name"));
            // The version check comes before any argument check, so even a null record set gives
            // NotSupportedException.
            await Assert.ThrowsAsync<NotSupportedException>(() => form.DialogSelectRecordDropDown(null));
            // Members without a version guard still work on the older client, and the copy sees
            // all three rows.
            Assert.Equal(3, await (await view.CurrentRecordSetCopy()).RecCount);
        }
    }
}
