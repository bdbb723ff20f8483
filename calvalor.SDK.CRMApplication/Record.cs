/*
 * Wraps a single CRM record held as a COM object and exposes its operations as Task-returning
 * members. Nearly every method packs its arguments into an object array and hands that array,
 * together with a member name string, to helpers inherited from COMInstanceObject, then returns
 * their result unchanged. A few methods reshape their arguments first. The print methods append
 * export options to the media key, the mail methods join file lists with semicolons, and the
 * version-dependent calls consult InternalVersion to choose an argument list. The generic value
 * getters convert results through ConvertHelper and log failures through a static logger shared by
 * all instances.
 */
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using calvalor.SDK.CRMApplication.Internal.Helper;
using calvalor.SDK.Shared.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using Calvalor.Scripting.SDKCore.Provider;
using Serilog;
using System.Collections;
using System.Text;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// The SDKClass settings name CRMCall initialization and COM-only availability. Every public
    /// member repeats the same Obsolete notice, so callers compiled against any of them get a
    /// compiler warning.
    /// </summary>
    [SDKClass(InitializationType = Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.CRMCall, Availability = Calvalor.Scripting.SDKCore.Enums.SDKAvailability.COMOnly)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class Record : COMInstanceObject
    {
        /// <summary>
        /// Takes the raw COM object and passes it, with the flag true, to the COMInstanceObject
        /// constructor. The body adds nothing, and the class declares no instance fields of its
        /// own.
        /// </summary>
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Record(object instance)
            : base(instance, true)
        {
        }

        /// <summary>
        /// Reads the Deletable property synchronously at the moment the getter is accessed and
        /// wraps the value in an already completed task. Because Task.FromResult is used instead of
        /// async, an exception from the COM read is thrown directly from the property access rather
        /// than being stored in the task.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Task<bool> Deletable => Task.FromResult(InvokePropertyGet<bool>("Deletable"));

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Task<bool> Editable => Task.FromResult(InvokePropertyGet<bool>("Editable"));

        /// <summary>
        /// Like the other async wrappers here, the body contains no await. The COM call therefore
        /// runs synchronously on the caller's thread and the returned task is already completed.
        /// Any exception from InvokeFunction is captured into that task and surfaces when the
        /// caller awaits it.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> AddToBlacklist(string fieldName)
        {
            return InvokeFunction<bool>(new object[] { fieldName }, "AddToBlacklist");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> AddToFavorites()
        {
            // Parameterless COM members go through InvokeFunctionNoParam, which receives only the
            // member name string. That string selects the COM member, so it must match the member
            // exactly.
            return InvokeFunctionNoParam<bool>("AddToFavorites");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> AddToHistory()
        {
            return InvokeFunctionNoParam<bool>("AddToHistory");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> AddToPhoneManager()
        {
            return InvokeFunctionNoParam<bool>("AddToPhoneManager");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> Delete()
        {
            return InvokeFunctionNoParam<bool>("Delete");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> DialNumber(string fieldName)
        {
            return InvokeFunction<bool>(new object[] { fieldName }, "DialNumber");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> GetContentsByFormula(string formula)
        {
            // The formula is forwarded as is and the COM result is typed as string.
            // GetContentsValueByFormula, by contrast, returns a value converted to the requested
            // type.
            return InvokeFunction<string>(new object[] { formula }, "GetContentsByFormula");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> GetContentsByName(string name)
        {
            return InvokeFunction<string>(new object[] { name }, "GetContentsByName");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> GetContentsByNameToFile(string name, string path)
        {
            // Forwards the field name and then the target path, in that order. The return value is
            // the string produced by the COM call.
            return InvokeFunction<string>(new object[] { name, path }, "GetContentsByNameToFile");
        }

        /// <summary>
        /// Fetches the raw COM result as object and converts it to T with
        /// ConvertHelper.ConvertType. Any exception, whether from the COM call or from the
        /// conversion, is caught, logged with the formula text and turned into default(T). So 0,
        /// false or null may be a real value or a failure, and the caller never sees the exception.
        /// </summary>
        [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<T> GetContentsValueByFormula<T>(string formula)
        {
            try
            {
                return ConvertHelper.ConvertType<T>(InvokeFunction<object>(new object[] { formula }, "GetContentsValueByFormula"));
            }
            catch (Exception ex)
            {
                log.Error(ex, "Die Umwandlung des Formelergebnisses der Formel '{formula}' konnte nicht durchgef\u00fchrt werden. {error}", formula, ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Overload for callers that choose the result type as a CLType value instead of a type
        /// argument. It asks GenericTypeScriptProvider to run the generic method named by the
        /// literal, with type.key as the single type argument and the formula as the single
        /// argument. Renaming the generic method without updating this literal would break the
        /// link. The provider's result is cast to dynamic and awaited, so it must be awaitable at
        /// run time.
        /// </summary>
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<dynamic> GetContentsValueByFormula(CLType type, string formula)
        {
            return await (dynamic)GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, "GetContentsValueByFormula", new string[] { type.key }, new object[] { formula });
        }

        /// <summary>
        /// Same pattern as GetContentsValueByFormula&lt;T&gt;: read as object, convert to T, and on
        /// any exception log the field name and return default(T).
        /// </summary>
        [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<T> GetContentsValueByName<T>(string name)
        {
            try
            {
                return ConvertHelper.ConvertType<T>(InvokeFunction<object>(new object[] { name }, "GetContentsValueByName"));
            }
            catch (Exception ex)
            {
                log.Error(ex, "Die Umwandlung des Feldes '{name}' konnte nicht durchgef\u00fchrt werden. {error}", name, ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Counterpart of the CLType overload above. It routes to GetContentsValueByName&lt;T&gt;
        /// through the name literal and type.key.
        /// </summary>
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<dynamic> GetContentsValueByName(CLType type, string name)
        {
            return await (dynamic)GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, "GetContentsValueByName", new string[] { type.key }, new object[] { name });
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> GetRecordRefDescription()
        {
            return InvokeFunctionNoParam<string>("GetRecordRefDescription");
        }

        [CRM12Version(0u, false, "Verhaltens\u00e4nderung. Der Standardparameter forwardOnly wurde von `false` auf `SolutionDefault` ge\u00e4ndert")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<RecordSet> GetRelationalRecordSet(string relation, CRMCursorMode cursorMode = null)
        {
            // A null cursorMode falls back to CRMCursorMode.SolutionDefault before its id is read,
            // so the null default never reaches the id access. The mode is computed even when the
            // branch below ignores it.
            int mode = (cursorMode ?? CRMCursorMode.SolutionDefault).id;
            // Below version 12 the COM call receives only the relation name. For example, with a
            // version of 11 and a cursor mode supplied, the mode is dropped and a one-element
            // argument array is sent. From version 12 on, the relation and the mode id are passed
            // together.
            if (InternalVersion.IsLowerThan(12u))
            {
                return InvokeFunctionGetInstance<RecordSet>(new object[] { relation }, "GetRelationalRecordSet");
            }
            return InvokeFunctionGetInstance<RecordSet>(new object[] { relation, mode }, "GetRelationalRecordSet");
        }

        [CRM12Version(0u, false, "Der Standardwert des Parameters 'checkForModifiedFields' wurde von `True` auf `False` ge\u00e4ndert")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> Lock(bool checkForModifiedFields = false)
        {
            // Versions below 12 get the parameterless Lock call, so checkForModifiedFields has no
            // effect there. From version 12 on, the flag is passed as the only argument.
            if (InternalVersion.IsLowerThan(12u))
            {
                return InvokeFunctionNoParam<bool>("Lock");
            }
            return InvokeFunction<bool>(new object[] { checkForModifiedFields }, "Lock");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> PrintCard(PrintOutputMedia media, string fileName, bool silent, string outputFileName = "", bool useModalPreviewWindow = true, string exportOptions = "")
        {
            // The media key and the export options travel as one string joined by a colon. For
            // example, a key K with exportOptions "opt" becomes "K:opt", while empty or
            // whitespace-only options leave just K. exportOptions is never passed as an argument
            // of its own.
            string outputMedia = media.key;
            if (!string.IsNullOrWhiteSpace(exportOptions))
            {
                outputMedia += $":{exportOptions}";
            }
            // Argument order is fixed: combined media string, fileName, silent, outputFileName,
            // useModalPreviewWindow.
            return InvokeFunction<bool>(new object[] { outputMedia, fileName, silent, outputFileName, useModalPreviewWindow }, "PrintCard");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> PrintLabel(PrintOutputMedia media, string fileName, bool silent, string outputFileName = "", bool useModalPreviewWindow = true, string exportOptions = "")
        {
            // Shapes its arguments exactly as PrintCard does. All three print methods must be
            // changed together if the media string format changes.
            string outputMedia = media.key;
            if (!string.IsNullOrWhiteSpace(exportOptions))
            {
                outputMedia += $":{exportOptions}";
            }
            return InvokeFunction<bool>(new object[] { outputMedia, fileName, silent, outputFileName, useModalPreviewWindow }, "PrintLabel");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> PrintReport(PrintOutputMedia media, string fileName, bool silent, string outputFileName = "", bool useModalPreviewWindow = true, string exportOptions = "")
        {
            // Same shaping again; only the COM member name differs.
            string outputMedia = media.key;
            if (!string.IsNullOrWhiteSpace(exportOptions))
            {
                outputMedia += $":{exportOptions}";
            }
            return InvokeFunction<bool>(new object[] { outputMedia, fileName, silent, outputFileName, useModalPreviewWindow }, "PrintReport");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> RemoveFromBlacklist(string fieldName)
        {
            return InvokeFunction<bool>(new object[] { fieldName }, "RemoveFromBlacklist");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> Save()
        {
            return InvokeFunctionNoParam<bool>("Save");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SaveRecordRef(string fileName)
        {
            return InvokeFunction<bool>(new object[] { fileName }, "SaveRecordRef");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SendMailDirect(string emailAddress, string subject, string content, [SDKParam(typeof(string[]))] IList files = null)
        {
            // Attachments are sent as one semicolon-separated string. A null list stays null
            // instead of becoming an empty string.
            string fileList = ((files == null) ? null : string.Join(";", files.ToArray<string>()));
            // Leading and trailing semicolons are stripped from the address string, so "a;b;"
            // becomes "a;b". Inner separators and spaces are left alone, and a null address stays
            // null through the ?. operator.
            emailAddress = emailAddress?.Trim(';');
            return InvokeFunction<bool>(new object[] { emailAddress, subject, content, fileList }, "SendMailDirect");
        }

        [CRM12Version(4u, true)]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SendMailDirect(string subject, string content, [SDKParam(typeof(string[]))] IList toEmailAddresses = null, [SDKParam(typeof(string[]))] IList ccEmailAddresses = null, [SDKParam(typeof(string[]))] IList bccEmailAddresses = null, [SDKParam(typeof(string[]))] IList files = null)
        {
            // The version check with 12 and 4 comes first, before any argument is prepared or the
            // COM call is made.
            InternalVersion.GuardMethod(12u, 4u, "SendMailDirect");
            string fileList = ((files == null) ? null : string.Join(";", files.ToArray<string>()));
            // All recipients share one builder and are appended in the order TO, CC, BCC, with
            // MailAddressHelper adding each group's prefix. The combined text then replaces the
            // single address string of the other overload as the first COM argument.
            StringBuilder emailAddressBuilder = new StringBuilder();
            MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, toEmailAddresses.ToArray<string>(), "TO:");
            MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, ccEmailAddresses.ToArray<string>(), "CC:");
            MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, bccEmailAddresses.ToArray<string>(), "BCC:");
            return InvokeFunction<bool>(new object[] { emailAddressBuilder.ToString(), subject, content, fileList }, "SendMailDirect");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SendRecordRef(string emailAddress, string subject, string content)
        {
            return InvokeFunction<bool>(new object[] { emailAddress, subject, content }, "SendRecordRef");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SendSingleMail(string templatePath, [SDKParam(typeof(string[]))] IList files = null)
        {
            // Uses the same semicolon join as SendMailDirect; a null file list passes through as
            // null.
            string fileList = ((files == null) ? null : string.Join(";", files.ToArray<string>()));
            return InvokeFunction<bool>(new object[] { templatePath, fileList }, "SendSingleMail");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SendSingleMailDialog(string templatePath, [SDKParam(typeof(string[]))] IList files = null)
        {
            // Differs from SendSingleMail only in the COM member name it calls.
            string fileList = ((files == null) ? null : string.Join(";", files.ToArray<string>()));
            return InvokeFunction<bool>(new object[] { templatePath, fileList }, "SendSingleMailDialog");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SetContentsByFormula(string name, string formula)
        {
            // Both arguments go through unchanged: the target field name first, then the formula
            // text.
            return InvokeFunction<bool>(new object[] { name, formula }, "SetContentsByFormula");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SetContentsByName(string name, string contents)
        {
            return InvokeFunction<bool>(new object[] { name, contents }, "SetContentsByName");
        }

        [CRM12Version(0u, false, "Verhaltens\u00e4nderung. Die Datei darf nun erst nach dem Speichern des Datensatzes gel\u00f6scht werden.")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SetContentsByNameFromFile(string name, string filePath)
        {
            return InvokeFunction<bool>(new object[] { name, filePath }, "SetContentsByNameFromFile");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SetContentsByNameToNull(string name)
        {
            return InvokeFunction<bool>(new object[] { name }, "SetContentsByNameToNull");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SetContentsValueByFormula(string name, string formula)
        {
            return InvokeFunction<bool>(new object[] { name, formula }, "SetContentsValueByFormula");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> SetContentsValueByName(string name, string contents)
        {
            return InvokeFunction<bool>(new object[] { name, contents }, "SetContentsValueByName");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verf\u00fcgung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<bool> Unlock()
        {
            // Unlock sends no arguments on any version, unlike Lock, whose argument list changes
            // at version 12.
            return InvokeFunctionNoParam<bool>("Unlock");
        }

        /// <summary>
        /// One static logger, tagged with the Record type, is shared by all instances. Only the two
        /// generic value getters write to it, and only at error level.
        /// </summary>
        private static readonly ILogger log = Log.ForContext<Record>();
    }
}
