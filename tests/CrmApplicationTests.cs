/*
 * Exercises CRMApplication as built by CrmModule.Application over a CRMClient.Application whose
 * members record what each call did and set what dialogs answer. Each test calls the wrapper and
 * then checks the client's state or the returned value: version facts, the version guard, finding
 * the client by process, login and project access, utilities, mail, the wait dialog, message boxes
 * and input dialogs. Setting CancelDialogs on the client makes the dialogs after it come back
 * canceled, which the tests use to check the shape of canceled results.
 */
using System.Diagnostics;
using System.Windows.Forms;
using calvalor.SDK.CRMApplication;
using calvalor.SDK.CRMApplication.Classes;
using calvalor.SDK.CRMApplication.Enums;
using combitCRM.SDK.WindowsClient.Shared.SDK.Interfaces;
using DialogResult = calvalor.SDK.CRMApplication.Enums.DialogResult;

namespace Calvalor.Tests
{
    public class CrmApplicationTests
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so changes such as CancelDialogs never carry
        /// over to another test.
        /// </summary>
        private readonly CRMClient.Application client = new();
        private readonly CRMApplication application;

        public CrmApplicationTests() => application = CrmModule.Application(client);

        [Fact]
        public void ReadsTheFactsOfTheClient()
        {
            Assert.Equal((12, 5), (application.ProductVersion.Major, application.ProductVersion.Minor));
            Assert.Equal(12, application.FileVersion.Major);
            Assert.Equal((client.AppDir, "CRM", "127.0.0.1", client.AppDir, Path.GetTempPath()),
                (application.AppDir, application.AppTitle, application.DBServerName, application.ServerAppDir, application.TempDir));
            Assert.Same(Edition.Enterprise, application.Edition);
            Assert.Same(TimeManagerType.GetFromInt(0), application.TimeManagerType);
            Assert.Same(UILanguage.GetFromInt(7), application.UILanguageID);
            Assert.Same(CRMEnvironment.Windows, application.Environment);
            Assert.Equal((uint)Process.GetCurrentProcess().Id, application.ProcessID);
            Assert.True(application.TrialVersion);
            // The client reports a main window handle of 0, and setting Visible on the wrapper
            // writes through to the client.
            Assert.Equal(0, application.MainWindowHandle);
            application.Visible = false;
            Assert.False(client.Visible);
        }

        [Fact]
        public async Task GuardsMembersOfNewerVersions()
        {
            // 11 << 16 | 9 packs major 11 and minor 9 the way CRMVersion reads a version, so
            // ToString gives "11.009"; the address assistant must refuse that older client with
            // NotSupportedException.
            var older = CrmModule.Application(new CRMClient.Application { ProductVersion = 11 << 16 | 9, CancelDialogs = true });

            await Assert.ThrowsAsync<NotSupportedException>(() => older.DialogAddressAssistant(DialogAddressMode.ShowAlways, new DialogInputAddress()));
            client.CancelDialogs = true;
            // On the default client the same call goes through, accepts a null mode and, with
            // dialogs canceled, returns a canceled result.
            Assert.True((await application.DialogAddressAssistant(null, new DialogInputAddress { City = "Köln", ZIP = "5", HouseNumber = "1" })).IsCanceled);
        }

        [Fact]
        public void FindsTheRunningClientByProcessId()
        {
            // The client is found by the current process id, while -1 is rejected with
            // ArgumentOutOfRangeException.
            CRMApplication running = CRMApplication.GetInstanceByProcessId(Process.GetCurrentProcess().Id);

            Assert.Equal(12, running.ProductVersion.Major);
            Assert.Throws<ArgumentOutOfRangeException>(() => CRMApplication.GetInstanceByProcessId(-1));
        }

        [Fact]
        public async Task LogsInAndReachesTheProject()
        {
            // After login the client's project carries the file name without folder or extension
            // and the given user.
            Project project = await application.Login("/projects/Sales.prj", "ada", "secret");

            Assert.Equal("Sales", client.CurrentProject.Name);
            Assert.Equal("ada", client.CurrentProject.UserName);
            // Users and Count are both awaited, since each returns a task.
            Assert.Equal(2, await (await project.Users).Count);
            Assert.Equal("admin", (await (await (await application.CurrentProject).Users).Item(1)).Name);
            // The synchronous property and the ICRMApplication property both wrap the very COM
            // object the client holds.
            Assert.Same(client.CurrentProject, application.CurrentProjectSynchronous.COMInstance);
            Assert.Same(client.CurrentProject, ((Project)((ICRMApplication)application).CurrentProject).COMInstance);
        }

        [Fact]
        public async Task ConvertsAndRunsTheUtilities()
        {
            // HTML to text decodes entities and turns the paragraph end into a line break; text to
            // HTML escapes & and turns the line break into <br>.
            Assert.Equal("a & b\nc", await application.ConvertHTML2PlainText("<p>a &amp; b</p><b>c</b>"));
            Assert.Equal("a &amp; b<br>c", await application.ConvertPlainText2HTML("a & b\nc"));
            var local = new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Local);
            Assert.Equal(local.ToUniversalTime(), await application.ConvertLocalToUTCDateTime(local));
            Assert.Equal(local, await application.ConvertUTCToLocalDateTime(local.ToUniversalTime()));
            Assert.True(Guid.TryParse(await application.CreateGUID(), out _));
            // With true the temp file is created on disk; its name starts with the prefix and ends
            // in ".txt", so the extension is passed without its dot.
            string temp = await application.CreateTempFile("pre", "txt", true);
            Assert.True(File.Exists(temp) && Path.GetFileName(temp).StartsWith("pre") && temp.EndsWith(".txt"));
            await application.DebugOutput("hello");
            Assert.Equal(new[] { "hello" }, client.DebugLines);

            string ini = Path.Combine(client.AppDir, "settings.ini");
            await application.SetIniProfileString("Main", "Color", "blue", ini);
            Assert.Equal("blue", await application.GetIniProfileString("Main", "Color", "none", ini));
            // A key that is not set yields the given default.
            Assert.Equal("none", await application.GetIniProfileString("Main", "Size", "none", ini));
            Assert.True(await application.StoreGlobalConfigFile(ini, "shared.ini"));
            string fetched = Path.Combine(client.AppDir, "fetched.ini");
            Assert.True(await application.FetchGlobalConfigFile("shared.ini", fetched));
            Assert.Equal(File.ReadAllText(ini), File.ReadAllText(fetched));
            // Fetching a name never stored returns false.
            Assert.False(await application.FetchGlobalConfigFile("missing.ini", fetched));

            Assert.True(await application.InvokeMenu(4711, true));
            await application.PerformanceCounterCreate("saves");
            await application.PerformanceCounterHit("saves", "one");
            // The client records each invoked menu id and counts hits per performance counter.
            Assert.Equal(new[] { 4711 }, client.InvokedMenus);
            Assert.Equal(1, client.PerformanceCounters["saves"]);

            string secret = await application.Encrypt("text", "key");
            Assert.NotEqual("text", secret);
            Assert.Equal("text", await application.Decrypt(secret, "key"));
            // The synchronous Encrypt and the ICRMApplication Decrypt work on the same form of
            // encrypted text.
            Assert.Equal("text", ((ICRMApplication)application).Decrypt(application.EncryptSynchronous("text", "key"), "key"));
        }

        [Fact]
        public async Task SendsMailToTheBuiltAddressList()
        {
            // Addresses without a prefix get "TO:", the second list gets "CC:" and the null list
            // adds nothing; the client joins addresses, subject, body and attachments with "|",
            // and the items within a list with ";".
            Assert.True(await application.SendMail("Hi", "Body", new[] { "a@x.de", "TO:b@x.de" }, new[] { "c@x.de" }, null, new[] { "1.pdf", "2.pdf" }));

            Assert.Equal("TO:a@x.de;TO:b@x.de;CC:c@x.de|Hi|Body|1.pdf;2.pdf", client.SentMails.Single());
        }

        [Fact]
        public async Task RunsTheWaitDialog()
        {
            await application.StartWaitDlg("Working", true);
            await application.SetWaitDlgText("Still working");
            Assert.Equal("Still working", client.WaitDialogText);
            Assert.False(await application.CheckAbortedWaitDlg());
            client.WaitDialogAborted = true;
            Assert.True(await application.CheckAbortedWaitDlg());
            // EndWaitDlg resets the client's dialog text to null.
            await application.EndWaitDlg();
            Assert.Null(client.WaitDialogText);
        }

        [Fact]
        public async Task ShowsMessageBoxes()
        {
            // Without canceling, these answers are the first button of each set: Yes, Ok when no
            // buttons are given, and Abort.
            Assert.Same(DialogResult.Yes, await application.DialogMessageBox("Subject", "Text", "Title", MsgBoxButton.YesNo, MsgBoxIcon.Question));
            Assert.Same(DialogResult.Ok, await application.DialogMessageBox("Subject", "Text", "Title"));
            Assert.Same(DialogResult.Abort, await application.DialogMessageBoxAuto("S", "T", "Title", "id-1", MsgBoxButton.AbortRetryIgnore));
            client.CancelDialogs = true;
            // Once canceled, both the wrapper's enum and the WinForms result of ICRMApplication
            // report Cancel.
            Assert.Same(DialogResult.Cancel, application.DialogMessageBoxSynchronous("S", "T", "Title", MsgBoxButton.OkCancel, MsgBoxIcon.Critical));
            Assert.Equal(System.Windows.Forms.DialogResult.Cancel,
                ((ICRMApplication)application).DialogMessageBox("S", "T", "Title", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information, 0));
            Assert.Equal(("127.0.0.1", "CRM"), (((ICRMApplication)application).DBServerName, ((ICRMApplication)application).AppTitle));
        }

        [Fact]
        public async Task ParsesTheAnswersOfInputDialogs()
        {
            // Input dialogs that are not canceled return their default value, and Choice 1 picks
            // the second entry.
            Assert.Equal("default", (await application.DialogInputBox("Prompt", "Title", "default")).Value);
            Assert.Equal("a\nb", (await application.DialogInputBoxMultiline("Prompt", "Title", "a\nb", DialogSyntaxColoring.None)).Value);
            client.Choice = 1;
            Assert.Equal(1, (await application.DialogChoiceMessageBox("Which?", "Title", new[] { "A", "B" })).Value);
            Assert.Equal(new object[] { "B" }, (object[])(await application.DialogSelectString("Which?", new[] { "A", "B" }, SortOrderChoices.GetFromInt(0))).Value);
            Assert.Equal(255, (await application.DialogSelectColor(255, 0)).Value);
            Assert.Equal("/tmp", (await application.DialogSelectDir("Dir", true, "/tmp")).Value);
            Assert.Equal("/tmp/a.txt", (await application.DialogSelectFile("File", true, "/tmp/a.txt", "*.txt")).Value);

            client.CancelDialogs = true;
            Assert.True((await application.DialogInputBox("Prompt")).IsCanceled);
            Assert.True((await application.DialogInputBoxMultiline("Prompt")).IsCanceled);
            // A canceled choice has the value 0, a canceled string selection an empty array rather
            // than null, and a canceled folder pick an empty string.
            CRMDialogResult<int> choice = await application.DialogChoiceMessageBox("Which?", "Title", new[] { "A" }, enableCancel: true);
            Assert.Equal((true, 0), (choice.IsCanceled, (int)choice.Value));
            CRMDialogResult<object> strings = await application.DialogSelectString("Which?", new[] { "A" }, SortOrderChoices.GetFromInt(0));
            Assert.True(strings.IsCanceled);
            Assert.Empty((object[])strings.Value);
            Assert.True((await application.DialogSelectColor(255)).IsCanceled);
            Assert.Equal((true, ""), ((await application.DialogSelectFile("File", true)).IsCanceled, (await application.DialogSelectDir("Dir", true)).Value));
        }
    }
}
