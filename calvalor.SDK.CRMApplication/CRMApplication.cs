/*
 * Wraps a COM automation object of a running CRM application and exposes its properties and
 * functions to scripts, mostly as async members whose Tasks are already complete because each body
 * calls COM synchronously and never awaits. Every member forwards to InvokePropertyGet,
 * InvokeFunction or InvokeAction of the COMInstanceObject base, which work on the shared
 * comInstance field. Any path that sets or replaces comInstance (the constructor,
 * GetcRMByProcessID) reads ProductVersion right after it and stores it through SetInternalVersion,
 * and version-gated methods such as DialogAddressAssistant check that stored version before
 * calling COM. Dialog methods pack arguments into tab-separated strings and decode cancel
 * sentinels into CRMDialogResult values. The explicit ICRMApplication members route to the
 * synchronous variants.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.COM;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using calvalor.SDK.CRMApplication.Classes;
using calvalor.SDK.CRMApplication.Enums;
using Microsoft.Win32;
using Serilog;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using calvalor.SDK.CRMApplication.Exceptions;
using calvalor.SDK.CRMApplication.Internal.Helper;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using combitCRM.SDK.WindowsClient.Shared.SDK.Interfaces;
using DialogResult = calvalor.SDK.CRMApplication.Enums.DialogResult;

namespace calvalor.SDK.CRMApplication;

[SDKClass("cRMApplication", "cRM", SDKInitializationType.ByReference, SDKAvailability.Server)]
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
public class CRMApplication : COMInstanceObject, ICRMApplication
{
    /// <summary>
    /// Identifier string under which this SDK object is published to the scripting side.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public const string SDKObjectIdentifier = "calvalor.SDK.CRMApplication.cRM";
    /// <summary>
    /// Serilog logger carrying this class as source context; used mainly by the DialogForm
    /// registration check and the message box calls.
    /// </summary>
    private static readonly ILogger log = Log.ForContext<CRMApplication>();
    /// <summary>
    /// ProgID used by GetInstanceByProcessId to attach to an already running application object.
    /// </summary>
    private const string progID = "cRM.Application";

    /// <summary>
    /// Erstellt eine neue Instanz der CRM-Application Klasse.
    /// </summary>
    /// <param name="instanceBase">Das COM Objekt worüber diese Instanz aufgebaut wird.</param>
    /// <param name="isOwnerOfInstance">true wenn diese Instanz für das Disposing des COM Objektes zuständig sein soll.</param>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public CRMApplication(object instanceBase, bool isOwnerOfInstance = true) : base(instanceBase, isOwnerOfInstance)
    {
        // Runs after the base constructor has stored the COM object, because reading
        // ProductVersion already goes through COM; the stored version is what
        // InternalVersion.GuardMethod checks later.
        SetInternalVersion((CRMVersion)ProductVersion);
    }

#pragma warning disable CS0618 // Typ oder Element ist veraltet
    /// <summary>
    /// Holt eine lokale Instanz der CRM-Application Klasse anhand einer ProzessId.
    /// Es handelt sich bei der zurückgegebenen Instanz um eine der laufenden CRM-Instanzen.
    /// </summary>
    /// <param name="processId">Die ProzessId die Ermittelt werden soll.</param>
    /// <returns>
    /// Eine Instanz an der CRM verbunden ist.
    /// </returns>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public static CRMApplication GetInstanceByProcessId(uint processId)
    {
        // Attaches to the active object registered under progID; this is only an entry point used
        // to look up the instance for the wanted process.
        var application = MarshalHelper.GetActiveObject<CRMApplication>(progID);
        // The version is set on the lookup object before GetcRMByProcessID is invoked on it.
        application.SetInternalVersion((CRMVersion)application.ProductVersion);
        // Returns the same wrapper object after its COM instance has been swapped for the one
        // belonging to processId.
        return application.GetcRMByProcessID(processId);
    }

    /// <summary>
    /// Holt eine lokale Instanz der CRM-Application Klasse anhand einer ProzessId.
    /// Es handelt sich bei der zurückgegebenen Instanz um eine der laufenden CRM-Instanzen.
    /// </summary>
    /// <param name="processId">Die ProzessId die Ermittelt werden soll.</param>
    /// <returns>
    /// Eine Instanz an der CRM verbunden ist.
    /// </returns>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public static CRMApplication GetInstanceByProcessId(int processId)
    {
        // Without this check the cast below would wrap a negative value, for example -1 becoming
        // 4294967295.
        if (processId < 0)
            throw new ArgumentOutOfRangeException(nameof(processId), "Die ProzessId muss eine positive Zahl sein.");

        return GetInstanceByProcessId((uint)processId);
    }
#pragma warning restore CS0618 // Typ oder Element ist veraltet
    /// <summary>
    /// Replaces this wrapper's COM instance with the one the application returns for processId and
    /// returns this wrapper itself, not a new object.
    /// </summary>
    internal CRMApplication GetcRMByProcessID(uint processId)
    {
        comInstance = InvokeFunction<object>(processId, "GetcRMByProcessID");
        // The version is read again because the newly attached process may report a different
        // ProductVersion than the lookup object.
        SetInternalVersion((CRMVersion)ProductVersion);
        return this;
    }

    /// <summary>
    /// Constant value; it does not query COM.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public CRMEnvironment Environment => CRMEnvironment.Windows;
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string AppDir => InvokePropertyGet<string>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string AppTitle => InvokePropertyGet<string>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string DBServerName => InvokePropertyGet<string>();

    /// <summary>
    /// Before creating the dialog form, checks that the registered DLL path matches the
    /// highest-sorting cmdi*.dll in AppDir; a mismatch or missing registration throws, while any
    /// other error during the check is only logged and the form is still created.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task<DialogForm> DialogForm
    {
        get
        {
            try
            {
                // GetFiles returns full paths, so the later comparison is against the full path
                // stored in the registry; AppDir is read from COM again for each use.
                var getCMDIPath = Directory.GetFiles(AppDir, "cmdi*.dll");
                log.Debug("Das CRM Verzeichnis '{Appdir}' wurde nach cmdi*.dll untersucht. {FileCount} Dateien gefunden", AppDir, getCMDIPath.Length);

                // Lowercases and sorts descending by string order and takes the first, for example
                // "...\cmdi30.dll" wins over "...\cmdi29.dll"; with no matches the result is null.
                var getMostCurrentCMDIPath = getCMDIPath.Select(x=>x.ToLower()).OrderByDescending(x=>x).FirstOrDefault(); 
                log.Debug("Folgende CMDI.dll wurde ermittelt '{CmdiFile}'", getMostCurrentCMDIPath);

                // Opens the 32-bit registry view of HKEY_CLASSES_ROOT, so the lookup reads the
                // 32-bit registration regardless of the process bitness.
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32))
                using (RegistryKey key = baseKey.OpenSubKey(@"TypeLib\{B6ACED0F-DF16-4C72-9C78-C3CFC3C9AD83}\1.0\0\win32", false))
                {
                    // A missing type library key means no registration exists at all and the
                    // dialog form is refused.
                    if (key == null)
                    {
                        log.Debug("Es wurde keine CMDI Registrierung gefunden", getMostCurrentCMDIPath);
                        throw new DialogFormInvalidRegistrationException(
                            "Es konnte keine DialogForm erzeugt werden, der Grund hierfür ist vermutlich eine fehlende Registrierung der combit Dialog Komponente.");
                    }

                    // Reads the key's default value, which holds the registered DLL path; a
                    // missing value becomes null.
                    var getRegisteredCmdiPath = key.GetValue("")?.ToString();
                    log.Debug("Folgende cmdi.dll ist registriert '{CmdiFile}'", getRegisteredCmdiPath);
                    // Compared case-insensitively; if no DLL was found in AppDir (null) but a path
                    // is registered, the values differ and the exception is thrown; only when both
                    // are null does the check pass.
                    if (!string.Equals(getMostCurrentCMDIPath, getRegisteredCmdiPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        log.Warning("Die CMDI Registrierung verweist nicht auf die aktuellste DLL");
                        throw new DialogFormInvalidRegistrationException(
                            $"Es konnte keine DialogForm erzeugt werden, der Grund hierfür ist vermutlich eine fehlerhafte Registrierung der combit Dialog Komponente.\nDLL-Pfad: {getMostCurrentCMDIPath}\nRegistrierung: {getRegisteredCmdiPath}");
                    }
                }
            }
            catch (DialogFormInvalidRegistrationException)
            {
                // Rethrown so registration errors reach the caller instead of falling into the
                // general handler below.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as an unreadable directory or registry, is logged and
                // the dialog form is still requested from COM.
                log.Error(ex, "Die CMDI Registrierungsprüfung konnte nicht vollständig ausgeführt werden");
            }

            // The instance is fetched synchronously; the Task is only a completed wrapper.
            return Task.FromResult(InvokePropertyGetInstance<DialogForm>(propertyName: "DialogForm"));
        }
    }

    /// <summary>
    /// Maps the integer from COM to an Edition through GetFromInt.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Edition Edition => Edition.GetFromInt(InvokePropertyGet<int>());
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public CRMVersionClass FileVersion => new CRMVersionClass(InvokePropertyGet<int>());
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public int MainWindowHandle => InvokePropertyGet<int>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public uint ProcessID => InvokePropertyGet<uint>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public CRMVersionClass ProductVersion => new CRMVersionClass(InvokePropertyGet<int>());
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string ServerAppDir => InvokePropertyGet<string>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string TempDir => InvokePropertyGet<string>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public TimeManagerType TimeManagerType => TimeManagerType.GetFromInt(InvokePropertyGet<int>());
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool TrialVersion => InvokePropertyGet<bool>();
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public UILanguage UILanguageID => UILanguage.GetFromInt(InvokePropertyGet<int>());

    /// <summary>
    /// Completed Task around the same COM property that CurrentProjectSynchronous reads.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task<Project> CurrentProject => Task.FromResult(InvokePropertyGetInstance<Project>(propertyName: "CurrentProject"));

    /// <summary>
    /// Synchronous variant used by the ICRMApplication implementation, which cannot return a Task.
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Project CurrentProjectSynchronous => InvokePropertyGetInstance<Project>(propertyName: "CurrentProject");
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool Visible
    {
        get => InvokePropertyGet<bool>();
        set => InvokePropertySet(value);
    }
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> CheckAbortedWaitDlg()
    {
        // Like every async method here, this runs fully on the calling thread before the Task is
        // returned, since nothing is awaited.
        return InvokeFunctionNoParam<bool>();
    }
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> ConvertHTML2PlainText(string html)
    {
        return InvokeFunction<string>(html);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<DateTime> ConvertLocalToUTCDateTime(DateTime date)
    {
        return InvokeFunction<DateTime>(date);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> ConvertPlainText2HTML(string plainText)
    {
        return InvokeFunction<string>(plainText);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<DateTime> ConvertUTCToLocalDateTime(DateTime utcDate)
    {
        return InvokeFunction<DateTime>(utcDate);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> CreateGUID()
    {
        return InvokeFunctionNoParam<string>();
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> CreateTempFile(string prefix, string extension, bool autoRemove)
    {
        return InvokeFunction<string>(new object[] { prefix, extension, autoRemove });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task DebugOutput(string output)
    {
        InvokeAction(output);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, true)]
    public async Task<CRMDialogResult<DialogOutputAddress>> DialogAddressAssistant(DialogAddressMode mode, DialogInputAddress input)
    {
        // Throws through the stored internal version when the application is older than 12.0,
        // before any COM call is made.
        InternalVersion.GuardMethod(12, 0);
        // A null mode falls back to ShowAlways.
        var dialogMode = (mode ?? DialogAddressMode.ShowAlways).id;
        // Joins the five input fields with tabs in the fixed order the COM function reads them;
        // tabs at either end of a field are trimmed so they cannot shift the positions, and null
        // fields become empty, for example Country "A", City null gives "A\t\t..." .
        var inputAddress = $"{input.Country?.Trim('\t')}\t{input.City?.Trim('\t')}\t{input.ZIP?.Trim('\t')}\t{input.Street?.Trim('\t')}\t{input.HouseNumber?.Trim('\t')}";
        var returnValue = InvokeFunction<string>(new object[] { dialogMode, inputAddress });
        // The text "$CANCEL$", compared ignoring case, marks cancellation and yields a cancelled
        // result with no address.
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            return new CRMDialogResult<DialogOutputAddress>(true, null);
        }
        else
        {
            // The reply is split on tabs into up to nine positional fields; ElementAtOrDefault
            // leaves missing trailing fields null, for example "A\tB\tC" sets Country, City and
            // ZIP and leaves the other six null.
            var returnValues = returnValue.Split('\t');
            var outputAddress = new DialogOutputAddress
            {
                Country = returnValues.ElementAtOrDefault(0),
                City = returnValues.ElementAtOrDefault(1),
                ZIP = returnValues.ElementAtOrDefault(2),
                Street = returnValues.ElementAtOrDefault(3),
                HouseNumber = returnValues.ElementAtOrDefault(4),
                PhonePrefix = returnValues.ElementAtOrDefault(5),
                State = returnValues.ElementAtOrDefault(6),
                AdministrativeDistrict = returnValues.ElementAtOrDefault(7),
                County = returnValues.ElementAtOrDefault(8),
            };
            return new CRMDialogResult<DialogOutputAddress>(false, outputAddress);
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResult<int>> DialogChoiceMessageBox(string message, string title, [SDKParam(typeof(string[]))] IList choices, DialogChoiceIcon icon = null, bool enableCancel = false, long parentHandle = 0)
    {
        // A null icon falls back to None.
        var iconId = (icon ?? DialogChoiceIcon.None).id;
        // Choices are sent as one tab-separated string, so a choice containing a tab would be
        // split into two.
        var choicesText = string.Join("\t", choices.ToArray<string>());
        var returnValue = InvokeFunction<int>(new object[] { message, title, choicesText, iconId, enableCancel, parentHandle });
        // Values up to 100 mean the dialog was cancelled and are returned negated, for example 2
        // becomes -2.
        if (returnValue <= 100)
        {
            return new CRMDialogResult<int>(true, returnValue * -1);
        }
        else
        {
            // Values above 100 encode the chosen index offset by 101, for example 101 gives index
            // 0 and 103 gives index 2.
            return new CRMDialogResult<int>(false, returnValue - 101);
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResult<string>> DialogInputBox(string prompt, string title = "", string defaultValue = "", DialogInputType dialogInputType = null, int maxInputLength = 256, long parentHandle = 0)
    {
        // A null input type falls back to Default; its id is what COM receives.
        var inputType = (dialogInputType ?? DialogInputType.Default).id;
        var returnValue = InvokeFunction<string>(new object[] { prompt, title, defaultValue, inputType, maxInputLength, parentHandle });
        // Any reply equal to "$CANCEL$" ignoring case counts as cancel, including such text typed
        // by the user.
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            return new CRMDialogResult<string>(true);
        }
        else
        {
            return new CRMDialogResult<string>(false, returnValue);
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResult<string>> DialogInputBoxMultiline(string prompt, string title = "", string defaultValue = "", DialogSyntaxColoring dialogSyntaxColoring = null, int maxInputLength = 256, long parentHandle = 0)
    {
        // Unlike the other option objects, the syntax coloring is passed by its key rather than by
        // an id.
        var syntaxColoring = (dialogSyntaxColoring ?? DialogSyntaxColoring.None).key;
        var returnValue = InvokeFunction<string>(new object[] { prompt, title, defaultValue, syntaxColoring, maxInputLength, parentHandle });
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            return new CRMDialogResult<string>(true);
        }
        else
        {
            return new CRMDialogResult<string>(false, returnValue);
        }
    }

    /// <summary>
    /// Returns the button the user pressed, mapped from the COM integer through
    /// DialogResult.GetFromInt.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<DialogResult> DialogMessageBox(string messageSubject, string messageText, string title, MsgBoxButton button = null, MsgBoxIcon icon = null, long? parentHandle = 0)
    {
        // A null parent handle is turned into 0 so parentHandle.Value below cannot throw.
        parentHandle ??= 0L;
        // The COM style is the sum of the button id and the icon id, for example OkOnly plus None
        // gives the sum of those two ids.
        var style = 0;
        style += (button ?? MsgBoxButton.OkOnly).id;
        style += (icon ?? MsgBoxIcon.None).id;
        // Subject and text are joined by a newline into the single message string COM expects.
        var message = $"{messageSubject}\n{messageText}";
        log.Debug("DialogMessageBox Show");
        var result = DialogResult.GetFromInt(InvokeFunction<int>(new object[] { message, title, style, parentHandle.Value }));
        log.Debug("DialogMessageBox Showen");
        return result;
    }

    /// <summary>
    /// Synchronous twin of DialogMessageBox used by ICRMApplication.DialogMessageBox; it names the
    /// COM function "DialogMessageBox" explicitly, unlike the async variant, which passes no name.
    /// </summary>
    [SDKIgnore]
    public DialogResult DialogMessageBoxSynchronous(string messageSubject, string messageText, string title, MsgBoxButton button = null, MsgBoxIcon icon = null, long? parentHandle = 0)
    {
        parentHandle ??= 0L;
        var style = 0;
        style += (button ?? MsgBoxButton.OkOnly).id;
        style += (icon ?? MsgBoxIcon.None).id;
        var message = $"{messageSubject}\n{messageText}";
        log.Debug("DialogMessageBox Show");
        var result = DialogResult.GetFromInt(InvokeFunction<int>(new object[] { message, title, style, parentHandle.Value }, "DialogMessageBox"));
        log.Debug("DialogMessageBox Showen");
        return result;
    }
    /// <summary>
    /// Same style and message packing as DialogMessageBox, with messageId passed between style and
    /// parentHandle; parentHandle is not nullable here, so no fallback is needed.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<DialogResult> DialogMessageBoxAuto(string messageSubject, string messageText, string title, string messageId, MsgBoxButton button = null, MsgBoxIcon icon = null, long parentHandle = 0)
    {
        var style = 0;
        style += (button ?? MsgBoxButton.OkOnly).id;
        style += (icon ?? MsgBoxIcon.None).id;
        var message = $"{messageSubject}\n{messageText}";
        return DialogResult.GetFromInt(InvokeFunction<int>(new object[] { message, title, style, messageId, parentHandle }));
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResult<int>> DialogSelectColor(int currentColor = 0, int defaultColor = 0, long parentHandle = 0)
    {
        var resultValue = InvokeFunction<int>(new object[] { currentColor, defaultColor, parentHandle });
        // -1 marks cancellation; any other value is returned as the chosen color.
        if (resultValue == -1)
        {
            return new CRMDialogResult<int>(true);
        }
        else
        {
            return new CRMDialogResult<int>(false, resultValue);
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResult<string>> DialogSelectDir(string title, bool openFileDlg, string initialPath = "", OFNFlags flags = null, long parentHandle = 0)
    {
        var dwFlags = (flags ?? OFNFlags.None).id;
        var returnValue = InvokeFunction<string>(new object[] { title, openFileDlg, initialPath, dwFlags, parentHandle });
        // An empty or whitespace-only reply counts as cancel and yields string.Empty rather than
        // null.
        if (string.IsNullOrWhiteSpace(returnValue))
        {
            return new CRMDialogResult<string>(true, string.Empty);
        }
        else
        {
            return new CRMDialogResult<string>(false, returnValue);
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResult<string>> DialogSelectFile(string title, bool openFileDlg, string initialPath = "", string fileFilter = "", OFNFlags flags = null, long parentHandle = 0)
    {
        var dwFlags = (flags ?? OFNFlags.None).id;
        var returnValue = InvokeFunction<string>(new object[] { title, openFileDlg, initialPath, fileFilter, dwFlags, parentHandle });
        // Same cancel rule as DialogSelectDir: empty or whitespace means cancelled, with
        // string.Empty as value.
        if (string.IsNullOrWhiteSpace(returnValue))
        {
            return new CRMDialogResult<string>(true, string.Empty);
        }
        else
        {
            return new CRMDialogResult<string>(false, returnValue);
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [SDKReturnType(typeof(Task<CRMDialogResult<string[]>>))]
    public async Task<CRMDialogResult<object>> DialogSelectString(string message, [SDKParam(typeof(string[]))] IList choices, SortOrderChoices sortChoices, bool allowMultiSelect = true, bool allowFilter = true, string profileKey = "", long parentHandle = 0)
    {
        // Choices are joined by tabs; the selection comes back tab-separated the same way.
        var choicesText = string.Join("\t", choices.ToArray<string>());
        var returnValue = InvokeFunction<string>(new object[] { message, choicesText, sortChoices.id, allowMultiSelect, allowFilter, profileKey, parentHandle });
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            // On cancel an empty array is still returned, so script code can iterate the value
            // without a null check.
            return new CRMDialogResult<object>(true, Array.Empty<string>().ConvertToJsArray());
        }
        else
        {
            // Each tab-separated item becomes one array element, for example "a\tb" gives
            // ["a","b"] and a single selection "a" gives ["a"].
            return new CRMDialogResult<object>(false, returnValue.Split('\t').ConvertToJsArray());
        }
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task EndWaitDlg()
    {
        InvokeActionNoParam();
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> FetchGlobalConfigFile(string sourceFilePath, string targetFilePath)
    {
        return InvokeFunction<bool>(new object[] { sourceFilePath, targetFilePath });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> GetIniProfileString(string section, string property, string defaultValue, string iniFile)
    {
        return InvokeFunction<string>(new object[] { section, property, defaultValue, iniFile });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> InvokeMenu(int menuId, bool synchronous)
    {
        return InvokeFunction<bool>(new object[] { menuId, synchronous });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<Project> Login(string projectFilePath, string userName, string password)
    {
        return InvokeFunctionGetInstance<Project>(new object[] { projectFilePath, userName, password });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task PerformanceCounterCreate(string counterName)
    {
        InvokeAction(new object[] { counterName });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task PerformanceCounterHit(string counterName, string additionalInfo = null)
    {
        InvokeAction(new object[] { counterName, additionalInfo });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SendMail(string subject, string content, [SDKParam(typeof(string[]))] IList toEmailAddresses = null, [SDKParam(typeof(string[]))] IList ccEmailAddresses = null, [SDKParam(typeof(string[]))] IList bccEmailAddresses = null, [SDKParam(typeof(string[]))] IList files = null, bool showDialog = true)
    {
        // Attachments are sent as one semicolon-separated string, or null when no list is given.
        var fileList = (files == null ? null : string.Join(";", files.ToArray<string>()));
        var emailAddressBuilder = new StringBuilder();
        // The TO, CC and BCC lists are appended in that order to one builder, each under its
        // prefix, and the result is passed to COM as the first argument.
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, toEmailAddresses.ToArray<string>(), "TO:");
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, ccEmailAddresses.ToArray<string>(), "CC:");
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, bccEmailAddresses.ToArray<string>(), "BCC:");
        return InvokeFunction<bool>(new object[] { emailAddressBuilder.ToString(), subject, content, fileList, showDialog });
    }
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task SetIniProfileString(string section, string property, string value, string iniFile)
    {
        // The string returned by COM is discarded; callers get only completion.
        InvokeFunction<string>(new object[] { section, property, value, iniFile });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task SetWaitDlgText(string text)
    {
        InvokeFunction<string>(text);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task StartWaitDlg(string text, bool cancel, long initialDelay = 3)
    {
        // The arguments are forwarded unchanged; initialDelay defaults to 3.
        InvokeFunction<string>(new object[] { text, cancel, initialDelay });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> StoreGlobalConfigFile(string sourceFilePath, string targetFilePath)
    {
        return InvokeFunction<bool>(new object[] { sourceFilePath, targetFilePath });
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> Encrypt(string input, string key)
    {
        return InvokeFunction<string>(new object[] { input, key });
    }

    /// <summary>
    /// Synchronous twin of Encrypt for ICRMApplication; the COM function is named explicitly as
    /// "Encrypt".
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string EncryptSynchronous(string input, string key)
    {
        return InvokeFunction<string>(new object[] { input, key }, "Encrypt");
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<string> Decrypt(string input, string key)
    {
        return InvokeFunction<string>(new object[] { input, key });
    }

    /// <summary>
    /// Synchronous twin of Decrypt for ICRMApplication; the COM function is named explicitly as
    /// "Decrypt".
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string DecryptSynchronous(string input, string key)
    {
        return InvokeFunction<string>(new object[] { input, key }, "Decrypt");
    }

    #region ICRMApplication Implementation

    /// <summary>
    /// Explicit interface members route to the synchronous variants so interface callers receive
    /// plain values instead of Tasks.
    /// </summary>
    IProject 
        ICRMApplication.CurrentProject => CurrentProjectSynchronous;

    string ICRMApplication.DBServerName => DBServerName;

    string ICRMApplication.AppTitle => AppTitle;

    string ICRMApplication.Decrypt(string input, string key)
    {
        return DecryptSynchronous(input, key);
    }

    string ICRMApplication.Encrypt(string input, string key)
    {
        return EncryptSynchronous(input, key);
    }

    /// <summary>
    /// Converts the Windows Forms enums to this SDK's types through their integer values and casts
    /// the result's Id back, so the numeric values of both sets of enumerations must correspond;
    /// the nint handle is widened to long.
    /// </summary>
    System.Windows.Forms.DialogResult ICRMApplication.DialogMessageBox(string message, string text, string title, MessageBoxButtons buttons,
        MessageBoxIcon icon, nint parentHandle)
    {
        return (System.Windows.Forms.DialogResult)DialogMessageBoxSynchronous(message, text, title, MsgBoxButton.GetFromInt((int)buttons),
            MsgBoxIcon.GetFromInt((int)icon), (long)parentHandle).Id;
    }

    #endregion
}
