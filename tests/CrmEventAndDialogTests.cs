/*
 * Tests how the CRM factory turns host parameters into event and dialog wrappers. The event tests
 * pass a dispatch object and a right-click flag to CrmModule.Build and check that the CRMEvent
 * reads and writes through to that dispatch, and that it returns defaults when no dispatch is
 * given. The dialog test first checks that a library file with no registration is refused. It then
 * registers the library under the type-library key, defines variables, buttons and timers on the
 * form, fires clicks and ticks through the client's dialog object, and deletes the registry key in
 * a finally block.
 */
using calvalor.SDK.CRMApplication;
using calvalor.SDK.CRMApplication.Dialog;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Exceptions;
using calvalor.SDK.CRMApplication.Factory;
using calvalor.SDK.Shared.Enums;
using Microsoft.ClearScript;
using Microsoft.Win32;

namespace Calvalor.Tests
{
    /// <summary>
    /// The registry key used by the dialog test is shared by the whole class and is removed in the
    /// finally block once the test ends.
    /// </summary>
    public class CrmEventAndDialogTests
    {
        /// <summary>
        /// The type library registration path is used as given; the dialog test writes its win32
        /// default value and deletes the whole key afterwards.
        /// </summary>
        private const string Registration = @"TypeLib\{B6ACED0F-DF16-4C72-9C78-C3CFC3C9AD83}";
        private readonly CRMClient.Application client = new();

        [Fact]
        public async Task HandsTheEventToTheScript()
        {
            var dispatch = new CRMClient.EventDispatch
            {
                Data = "payload",
                Project = client.CurrentProject,
                Record1 = new object(),
                ChangedFields = new CRMClient.ItemList<CRMClient.FieldChange>(new CRMClient.FieldChange("Name", "old", "new")),
            };
            // The factory reads the client, the dispatch and the right-click flag from these keys,
            // and it stores its module objects under the names read back below.
            var map = CrmModule.Build(new Dictionary<string, object> { ["COM.CRMObject"] = client, ["EventDispatch"] = dispatch, ["RightClicked"] = true });
            var crmEvent = (CRMEvent)map["cRMEventClass"];

            Assert.IsType<CRMApplication>(map["cRMApplication"]);
            Assert.True(crmEvent.IsRightClicked);
            crmEvent.Cancel = true;
            // Setting Cancel on the wrapper writes through to the dispatch object, so the host
            // sees the cancellation.
            Assert.True(dispatch.Cancel && crmEvent.Cancel);
            Assert.Equal("payload", crmEvent.Data);
            EventFieldChange change = await crmEvent.ChangedFields.Item(1);
            // The changed-field list is 1-based and holds the single field change from the
            // dispatch, with its old and new content.
            Assert.Equal((1, "Name", "old", "new"), (await crmEvent.ChangedFields.Count, change.Fieldname, change.ContentOld, change.ContentNew));
            // Project and Record1 are wrapped; COMInstance gives back the same objects the
            // dispatch holds. Record2 was not set, so it comes back null.
            Assert.Same(client.CurrentProject, crmEvent.Project.COMInstance);
            Assert.Same(dispatch.Record1, crmEvent.Record1.COMInstance);
            Assert.Null(crmEvent.Record2);
        }

        [Fact]
        public void AnEventWithoutDispatchAnswersDefaults()
        {
            var crmEvent = (CRMEvent)CrmModule.Build(new Dictionary<string, object> { ["COM.CRMObject"] = client, ["RightClicked"] = "true" })["cRMEventClass"];

            // The flag is passed as the string "true", not a boolean, and reads as false, so only
            // a real boolean true counts as a right click.
            Assert.False(crmEvent.IsRightClicked);
            crmEvent.Data = "ignored";
            // With no dispatch, setting Data is ignored and Cancel, Data and Project return their
            // defaults instead of throwing.
            Assert.Equal((false, null, null), (crmEvent.Cancel, crmEvent.Data, crmEvent.Project));
            // With empty maps the factory fails with a missing key, before the null-argument error
            // that CrmModule.Build expects once the client key is present.
            Assert.Throws<KeyNotFoundException>(() => SDKFactory.AppendModuleContext(new Dictionary<string, object>(), new Dictionary<string, object>()));
        }

        [Fact]
        public async Task RunsTheCustomDialog()
        {
            CRMApplication application = CrmModule.Application(client);
            string library = Path.Combine(client.AppDir, "cmdi12.dll");
            // An empty file is enough here: the file is present, but no registration points to it
            // yet, so opening the form must fail with the registration error.
            File.WriteAllBytes(library, new byte[0]);
            await Assert.ThrowsAsync<DialogFormInvalidRegistrationException>(() => application.DialogForm);

            // Writes the library path as the default value of the win32 subkey, which is the
            // registration the form lookup needs.
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(Registration + @"\1.0\0\win32"))
            {
                key.SetValue("", library);
            }
            try
            {
                using DialogForm form = await application.DialogForm;
                var dialog = (CRMClient.DialogFormObject)form.COMInstance;
                form.DialogTitle = "Order";
                form.DefineVariableStart();
                form.DefineVariable("amount", 1, DialogFormVarType.Numeric, 10, 2, "12.50");
                form.DefineVariable("day", 2, DialogFormVarType.Date, 8, 0, "20240203");
                form.DefineVariable("done", 3, DialogFormVarType.Boolean, 1, 0, "T");
                form.DefineVariable("name", 4, DialogFormVarType.Character, 20, 0, "Ada");

                Assert.Equal("Order", dialog.DialogTitle);
                // The numeric variable was defined with two decimals, so its text reads back as
                // the decimal 12.50.
                Assert.Equal(12.50m, form.GetVariableContentsValueByName<decimal>("amount"));
                Assert.Equal(new DateTime(2024, 2, 3), form.GetVariableContentsValueByName<DateTime>("day"));
                Assert.True(form.GetVariableContentsValueByName<bool>("done"));
                Assert.Equal("Ada", form.GetVariableContentsValueByName(CLType.@string, "name"));
                // A variable name that was never defined gives the type's default, here 0, instead
                // of an exception.
                Assert.Equal(0, form.GetVariableContentsValueByName<int>("unknown"));
                Assert.True(await form.SetVariableContents("done", "1"));
                Assert.False(form.GetVariableContentsValueByName<bool>("done"));
                // Setting a variable that does not exist returns false.
                Assert.False(await form.SetVariableContents("unknown", "1"));

                var clicks = new List<bool>();
                form.DefineFct("save", "Save", false, (Action<IScriptObject, DialogEventArgs>)((_, e) => clicks.Add(e.IsRightClicked)), 1);
                int ticks = 0;
                form.AddTimer("refresh", 1, (Action<IScriptObject>)(_ => ticks++));
                // The handler receives the right-click state, so a click and then a right click
                // record false and then true. The click on "other" has no handler and adds
                // nothing.
                dialog.Click("save");
                dialog.RightClick("save");
                dialog.Click("other");
                dialog.Tick("refresh");
                Assert.Equal(new[] { false, true }, clicks);
                Assert.Equal(1, ticks);
                form.DefineFct("load", "Load", false, (Func<IScriptObject, DialogEventArgs, Task>)(async (_, e) =>
                {
                    await Task.Delay(50).ConfigureAwait(false);
                    clicks.Add(e.IsRightClicked);
                }), 1);
                dialog.Click("load");
                Assert.Equal(new[] { false, true, false }, clicks);
                form.AddTimer("fail", 1, (Action<IScriptObject>)(_ => throw new InvalidOperationException()));
                // The previous context is saved so it can be restored right after the failing
                // tick; otherwise later awaits in this test would post to the recorder, which
                // drops their callbacks.
                SynchronizationContext previous = SynchronizationContext.Current;
                var context = new PostRecorder();
                SynchronizationContext.SetSynchronizationContext(context);
                dialog.Tick("fail");
                SynchronizationContext.SetSynchronizationContext(previous);
                // A throwing timer action posts nothing to the current context, so its exception
                // is not rethrown there the way an async void method would; the next tick still
                // runs, bringing the count to 2.
                Assert.Equal(0, context.Posts);
                dialog.Tick("refresh");
                Assert.Equal(2, ticks);

                // Show is awaited until the modal form closes, so IsShowing is false afterwards.
                // ShowModeless returns at once with the form still open until Close.
                await form.Show();
                Assert.False(form.IsShowing);
                form.ShowModeless();
                Assert.True(form.IsShowing);
                await form.Delay(1);
                await form.Close();
                Assert.False(form.IsShowing);
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(Registration);
            }
        }

        /// <summary>Counts what an async void method hands back to its context, such as an exception it let out.</summary>
        private sealed class PostRecorder : SynchronizationContext
        {
            /// <summary>
            /// The number of callbacks posted to this context since it was created.
            /// </summary>
            public int Posts;

            /// <summary>
            /// Only counts the post and never runs the callback.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state) => Posts++;
        }
    }
}
