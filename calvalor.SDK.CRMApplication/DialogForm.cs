using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Interfaces;
using Calvalor.Scripting.SDKCore.Provider;
using calvalor.SDK.CRMApplication.Dialog;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Internal.Helper;
using calvalor.SDK.Shared.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication {
/// <summary>
/// Wraps a COM dialog object for scripts. Button and timer events from its connection point are
/// routed by name to handlers stored here, and the variable types declared through DefineVariable
/// drive how values are converted when read back.
/// </summary>
[SDKClass(null, null, SDKInitializationType.NewInstance, SDKAvailability.ViaCRMScript, true, true, null, false)]
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
public class DialogForm:COMInstanceObject, ITypeScriptInstanceBindable  {
    private IConnectionPoint connectionPoint;
    private static readonly ILogger log = Log.ForContext<DialogForm>();
    /// <summary>
    /// Stays 0 when no connection point was found, and Dispose then skips Unadvise.
    /// </summary>
    readonly int sinkCookie;

    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public IScriptObject? TypeScriptInstance { get; private set; }

    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void BindTypeScriptInstance(IScriptObject? instance) {
        // Every handler receives this value as its first argument. It is read at the moment the
        // event fires, so binding after registration still applies.
        TypeScriptInstance = instance;
    }

    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public DialogForm(object instance) : base(instance, true) {
        // The base constructor has already received the instance by the time this check runs.
        if(instance == null) {
            throw new ArgumentNullException("Unable to create COM instance for dialog form");
        }
        log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ", Thread.CurrentThread.GetApartmentState(), Environment.CurrentManagedThreadId);
        IConnectionPointContainer connectionPointContainer = instance as IConnectionPointContainer;
        // IID passed to FindConnectionPoint, selecting the outgoing event interface of the dialog
        // object.
        var guid = new Guid("BFADB1E0-FEEE-492E-B1DA-F5749AE96BD0");
        connectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        if(connectionPoint != null) {
            try {

                // The sink already exists here. C# runs field initializers before the base
                // constructor, so the field is set by the time the constructor body runs. The
                // cookie from Advise is needed later by Unadvise.
                connectionPoint.Advise(sink, out sinkCookie);
            } catch(COMException e) {
                // The original COMException is kept as the inner exception.
                throw new COMException("Cannot connect event sink to COM object (not registered?)", e);
            }
        }

        if(sink != null) {
            sink.ExecuteFctEvent += ExecuteFct;
            sink.ExecuteFctRightClickEvent += ExecuteFctRightClick;
            sink.TimerEventEvent += TimerEvent;
        }
    }

    /// <summary>
    /// Interner Titel des Dialogs.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string DialogTitle {
        get => InvokePropertyGet<string>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Pfad und Dateiname der DLI(Dialog- und Layoutinformationsdatei).
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string DLIPath {
        get => InvokePropertyGet<string>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Pfad und Dateiname einer ICO-Datei mit dem Dialog-Icon
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string IconPath {
        get => InvokePropertyGet<string>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Höhe des Dialogs(nur bei nicht-dimensionierbaren Dialogen)
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public short HeightInPixel {
        get => InvokePropertyGet<short>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Gibt an, mit welchen Rückgabewerten CRM zu rechnen hat: Ist diese Eigenschaft 0, steht nach Ausführung der Show-Methode der Rückgabewert des Dialogs in dieser Methode. Ist der Wert auf 1 gesetzt, bleibt der Rückgabewert des Dialog-Formulars bestehen und muß über die Funktion GetVariableContentsValue abgefragt werden.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public int ShowResult {
        get => InvokePropertyGet<int>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Ist diese Eigenschaft auf TRUE gesetzt, können die Ränder des Dialogs durch Ziehen geändert werden.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool Sizable {
        get => InvokePropertyGet<bool>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Wird diese Eigenschaft auf TRUE gesetzt, wird der Dialog bei der Remotesteuerung automatisch an die Größe des Remotefensters angepasst.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool SizeToContent {
        get => InvokePropertyGet<bool>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// gibt TRUE zurück, falls der Dialog noch angezeigt wird. Das ist unter anderem dann noch der Fall, wenn der Dialog durch Benutzeraktionen durch die Funktion Close geschlossen wurde, dieser Vorgang aber noch nicht abgeschlossen ist.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool IsShowing {
        // The COM property is an int. Only 1 counts as showing, and any other value gives false.
        get => InvokePropertyGet<int>() == 1; 
    }
    /// <summary>
    /// Breite des Dialogs(nur bei nicht-dimensionierbaren Dialogen)
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public short WidthInPixel {
        get => InvokePropertyGet<short>(); set => InvokePropertySet(value);
    }
    /// <summary>
    /// Fügt einen Timer hinzu, falls noch nicht vorhanden.
    /// </summary>
    /// <param name="name">Eindeutiger Name des Timers.</param>
    /// <param name="seconds">Sekunden, welches GE per default auf 1000 setzt.</param>
    /// <param name="action">Actionsfunc die ausgeführt wird.</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void AddTimer(string name, long seconds, [SDKParam(typeof(Action<DialogForm>))] Action<IScriptObject> action) {
        // Adapts the synchronous callback to a completed Task, so all timer handlers share one
        // list and are awaited the same way. A null callback registers nothing.
        if(action == null) {
            return;
        }
        AddTimer(name, seconds, arg => {
                                    action(arg);
                                    return Task.CompletedTask;
                                });
    }

    /// <summary>
    /// Fügt einen Timer hinzu, falls noch nicht vorhanden.
    /// </summary>
    /// <param name="name">Eindeutiger Name des Timers.</param>
    /// <param name="seconds">Sekunden, welches GE per default auf 1000 setzt.</param>
    /// <param name="action">Actionsfunc die ausgeführt wird.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void AddTimer(string name, long seconds, [SDKParam(typeof(Func<DialogForm, Task>))] Func<IScriptObject?, Task> action) {
        // A null action registers nothing, neither with the dialog nor here.
        if(action == null) {
            return;
        } else {
            // The COM call comes first. If it throws, no handler is stored. Repeating a name
            // appends another handler, and all of them run on each tick.
            InvokeAction(name, seconds);
            BindTimerHandler(name, action);
        }
    }
    /// <summary>
    /// Fügt einen Timer hinzu, falls noch nicht vorhanden.
    /// </summary>
    /// <param name="name">Eindeutiger Name des Timers.</param>
    /// <param name="seconds">Sekunden, welches GE per default auf 1000 setzt.</param>
    /// <param name="action">Actionsfunc die ausgeführt wird, ungetyped prüfung ändert in function falls <see cref="IJavaScriptObject.Flags"/> & JavaScriptObjectFlags.Async zutrifft</param>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void AddTimer(string name, long seconds, object action) {
        Func<IScriptObject?, Task> func;
        // Only functions flagged Async are awaited. Anything else is called, and the timer counts
        // it as finished when the call returns.
        if(action is IJavaScriptObject jsObj && jsObj.Flags.HasFlag(JavaScriptObjectFlags.Async)) {
            func = async arg => await ((dynamic)action)(arg);
        } else {
            func = arg => {
                        ((dynamic)action)(arg);
                        return Task.CompletedTask;
                    };
        }

        AddTimer(name, seconds, func);
    }
    private void BindFctHandler(string name, Action<IScriptObject?, DialogEventArgs> action) {
        // Handlers accumulate per name. Defining the same name twice leaves both running on each
        // click, in order.
        if(eventFctHandlers.ContainsKey(name)) {
            eventFctHandlers[name].Add(action);
        } else {
            eventFctHandlers.Add(name, new List<Action<IScriptObject?, DialogEventArgs>> { action });
        }

    }
    private void BindTimerHandler(string name, Func<IScriptObject?, Task> action) {
        if(eventTimerHandlers.ContainsKey(name)) {
            eventTimerHandlers[name].Add(action);
        } else {
            eventTimerHandlers.Add(name, new List<Func<IScriptObject?, Task>> { action });
        }

    }
    /// <summary>
    /// Der Dialog wird geschlossen.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task Close() {
        InvokeActionNoParam();
    }
    /// <summary>
    /// Definiert die möglichen Werte eines Comboboxfeldes
    /// </summary>
    /// <param name="fieldName">der eindeutige Bezeichner ("Name") der Variablen, näheres hierzu im Layouthandbuch</param>
    /// <param name="items">Eine kommagetrennte Auflistung der möglichen Werte eines Comboboxfeldes</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineComboboxItems(string fieldName, string items) {
        InvokeFunction<int>(fieldName, items);
    }

    /// <summary>
    /// Definiert eine Schaltfläche mit einer Funktion im Dialog
    /// </summary>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    /// <param name="tooltip">Erläuternder Text der als Tooltip angezeigt wird.</param>
    /// <param name="causeCloseDialog">TRUE wenn die Ereignisbehandlung den Dialog unmittelbar schließt.</param>
    /// <param name="action">Eigenen Funktion als Ereignisbefehl.</param>
    /// <param name="valueOnClose">Wert der bei Close nach aufruf gesetzt wird.</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineFct(string name, string tooltip, bool causeCloseDialog, [SDKParam(typeof(Action<DialogForm, DialogEventArgs>))] Action<IScriptObject?, DialogEventArgs> action, long valueOnClose) {
        // The fourth argument tells the dialog whether a handler exists. With a null action the
        // button is declared but no handler is stored.
        InvokeAction(name, tooltip, causeCloseDialog, action != null, valueOnClose);
        if(action != null) {
            BindFctHandler(name, action);
        }
    }
    /// <summary>
    /// Definiert eine Schaltfläche mit einer Funktion im Dialog
    /// </summary>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    /// <param name="tooltip">Erläuternder Text der als Tooltip angezeigt wird.</param>
    /// <param name="causeCloseDialog">TRUE wenn die Ereignisbehandlung den Dialog unmittelbar schließt.</param>
    /// <param name="action">Eigenen Funktion als Ereignisbefehl.</param>
    /// <param name="valueOnClose">Wert der bei Close nach aufruf gesetzt wird.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineFct(string name, string tooltip, bool causeCloseDialog, [SDKParam(typeof(Func<DialogForm, DialogEventArgs, Task>))] Func<IScriptObject?, DialogEventArgs, Task> action, long valueOnClose) {
        DefineFct(name, tooltip, causeCloseDialog, (Action<IScriptObject?, DialogEventArgs>)((df, args) => action(df, args).Wait()), valueOnClose);
    }
    /// <summary>
    /// Definiert eine Schaltfläche mit einer Funktion im Dialog
    /// </summary>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    /// <param name="tooltip">Erläuternder Text der als Tooltip angezeigt wird.</param>
    /// <param name="causeCloseDialog">TRUE wenn die Ereignisbehandlung den Dialog unmittelbar schließt.</param>
    /// <param name="action">Eigenen Funktion als Ereignisbefehl.</param>
    /// <param name="valueOnClose">Wert der bei Close nach aufruf gesetzt wird.</param>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineFct(string name, string tooltip, bool causeCloseDialog, IJavaScriptObject? action, long valueOnClose) {
        // Each exception is logged and swallowed inside this handler, so the other handlers
        // registered under the same name still run.
        DefineFct(name, tooltip, causeCloseDialog, (df, args) => {
                                                       log.Debug("Funktion Internal Ausführung");
                                                       try
                                                       {
                                                           var ret= action.InvokeAsFunction(df, args);
                                                           log.Debug("Funktion  ausgeführt");
                                                           if (ret is Task t)
                                                           {
                                                               // A returned Task is waited on synchronously, so the
                                                               // click handling only returns once the async
                                                               // function has finished.
                                                               t.Wait();
                                                           }
                                                       } catch(Exception e) {
                                                           log.Error(e, "Fehler bei der Internen Funktionsausführung");
                                                       }
                                                   }, valueOnClose);
    }
    /// <summary>
    /// Leert den Speicher der im Dialog zu verwendenden Funktionsdeklarationen.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineFctStart() {
        InvokeActionNoParam();
    }
    /// <summary>
    /// Definiert eine im Dialog verwendete Variable.
    /// </summary>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    /// <param name="id">Objektkennung in der Tabelle DLIFLD. (z.B. 100 für ADR.adr_name).</param>
    /// <param name="type">Der Datentyp.</param>
    /// <param name="length">Die Länge der Variable. Bei Kommazahlen die Gesamtlänge inklusive Komma.</param>
    /// <param name="precision">Die Anzahl der Nachkommastellen.</param>
    /// <param name="defaultValue">Der Standardwert als Zeichenfolge.</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineVariable(string name, long id, DialogFormVarType type, long length, long precision, string defaultValue) {
        // A null type is sent to the dialog and recorded as Character.
        type ??= DialogFormVarType.Character;
        var s = type.key;
        InvokeAction(name, id, s, length, precision, defaultValue);
        // Redefining a name overwrites its recorded type. GetVariableContentsValueByName converts
        // by this record.
        variables[name] = type;
    }
    /// <summary>
    /// Leert den Speicher der im Dialog verwendeten Programmvariablen.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void DefineVariableStart() {
        InvokeActionNoParam();
    }
    /// <summary>
    /// Gibt den Inhalt einer Dialogvariablen zurück und ermittelt ihren Typ selbständig.
    /// </summary>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string? GetVariableContentsVariant(string name) {
        // args[1] is the out slot the COM call fills in.
        object[] args = {
            name,
            null
        };
        // Marks index 1 as by-ref, so the value written by the COM call comes back in args.
        var modifiers = new System.Reflection.ParameterModifier(2) {
            [1] = true
        };
        int ret = InvokeFunction<int>(ref args, modifiers);
        // 0 means success. Any other return code gives null, the same as an empty slot.
        if(ret == 0) {
            return args[1]?.ToString();
        }
        return null;
    }
    /// <summary>
    /// Gibt den Inhalt einer Dialogvariablen zurück und ermittelt ihren Type selbständig.
    /// </summary>
    /// <typeparam name="T">Angefordertes Rückgabeformat T</typeparam>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    /// <returns>Type{T}</returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public T GetVariableContentsValueByName<T>(string name) {
        try {
            // Only names declared through DefineVariable on this instance can be read. An unknown
            // name gives default(T) with a warning and makes no COM call.
            if(!variables.TryGetValue(name, out var varType)) {
                log.Warning($"Die Variable '{name}' ist nicht angemeldet");
                return default(T);
            }
            var s = GetVariableContentsVariant(name);
            // Character and Note are converted even when null or blank. Every other type returns
            // default(T) for a blank value.
            if(varType == DialogFormVarType.Character) {
                return ConvertHelper.ConvertType<T>(s);
            }
            if(varType == DialogFormVarType.Note) {
                return ConvertHelper.ConvertType<T>(s);
            }
            if(string.IsNullOrWhiteSpace(s)) {
                return default(T);
            }
            if(varType == DialogFormVarType.Numeric) {
                // Invariant culture makes the dot the decimal separator, so "12.50" gives 12.50.
                if(decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d)) {
                    return ConvertHelper.ConvertType<T>(d);
                }
            } else if(varType == DialogFormVarType.Date || varType == DialogFormVarType.DateTime) {
                // Date and DateTime both try date-only first. An 8-digit value gives midnight, and
                // a 14-digit value includes hours, minutes and seconds.
                if(DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) {
                    return ConvertHelper.ConvertType<T>(d);
                } else if(DateTime.TryParseExact(s, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt)) {
                    return ConvertHelper.ConvertType<T>(dt);
                }
            } else if(varType == DialogFormVarType.Boolean) {
                // Only T, true, F and false are accepted, in any case. A value such as "1" falls
                // through to the warning and default(T).
                if(string.Equals(s, "T", StringComparison.InvariantCultureIgnoreCase) || string.Equals(s, "true", StringComparison.InvariantCultureIgnoreCase)) {
                    return ConvertHelper.ConvertType<T>(true);
                } else if(string.Equals(s, "F", StringComparison.InvariantCultureIgnoreCase) || string.Equals(s, "false", StringComparison.InvariantCultureIgnoreCase)) {
                    return ConvertHelper.ConvertType<T>(false);
                }
            }
            // Also reached when a Numeric, Date or Boolean value does not parse, so this message
            // can name a type that is otherwise handled.
            log.Warning($"Der Feldtyp '{varType.name}' der Variable '{name}' wird zur Umwandlung nicht unterstützt");
            return default(T);
        } catch(Exception e) {
            // Any exception, including one from ConvertHelper, yields default(T). A caller cannot
            // tell a failure from a genuine default value.
            log.Error(e, "Die Umwandlung der Variable '{name}' konnte nicht durchgeführt werden. {error}", name, e.Message);
            return default(T);
        }
    }
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public object GetVariableContentsValueByName(CLType type, string name) {
        // Entry point for scripts, which cannot pass T directly. The key of type selects the type
        // argument for the generic overload.
        return GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, nameof(GetVariableContentsValueByName), new[] { type.key }, new object[] { name });
    }

    /// <summary>
    /// Das Dialogfenster wird neu gezeichnet.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task Layout() {
        InvokeActionNoParam();
    }

    /// <summary>
    /// Eingabefokus auf ein Feld setzen
    /// </summary>
    /// <param name="name">der eindeutige Bezeichner ("Name") der Variablen, näheres hierzu im Layouthandbuch</param>
    /// <param name="selectText">Ist der Wert auf 1 gesetzt, wird der Text im Feld selektiert, 0 sonst.</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task SetFocusToField(string name, bool selectText) {
        // The bool is passed to the dialog as is.
        InvokeFunction<int>(name, selectText);
    }

    /// <summary>
    /// Ein bereits vorhandener Dialog wird in den Vordergrund geholt.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task SetForeground() {
        InvokeActionNoParam();
    }
    /// <summary>
    /// Setzt einer der Dialogvariablen einen Inhalt zu. Ist der Name der Variablen mit einem Verweis-Supermacro (M_REFERENCING) versehen, muss der Content entsprechend aufgebaut sein (schema.feld = Content)
    /// </summary>
    /// <param name="name">Der Name ist die eindeutiger Bezeichner für die Funktion. Wird als Parameter der eigenen Routine übergeben.</param>
    /// <param name="content">Der Inhalt der Variablen.</param>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SetVariableContents(string name, string content) {
        var returnValue = InvokeFunction<int>(name, content);
        // 0 means success. Any other code returns false.
        if(returnValue == 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ein neuer Dialog wird gestartet.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task Show() {
        // Task.Run moves the COM call to a thread-pool (MTA) thread, so the caller is not blocked.
        // The task completes when the dialog call returns. The log line matches the ones in the
        // constructor and event handlers, so the threads and apartments can be compared.
        return Task.Run(() => {
                       log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ", Thread.CurrentThread.GetApartmentState(), Environment.CurrentManagedThreadId);
                       InvokeActionNoParam();
        });
    }
    /// <summary>
    /// Die nichtmodale Darstellung des Dialogs wird aktiviert.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public void ShowModeless() {
        InvokeActionNoParam();
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task Delay(int milliseconds) {
        // The lock covers only DoEvents and creating the delay task. The returned task waits
        // outside the lock. DoEvents pumps messages queued for the calling thread before the delay
        // starts.
        lock(locker) {
            log.Verbose("Delay");
            System.Windows.Forms.Application.DoEvents();
            return Task.Delay(milliseconds);
        }
    }

    /// <summary>
    /// Das Dialogfenster wird aktualisiert.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task Update() {
        InvokeActionNoParam();
    }
    private readonly DialogFormEvents sink = new DialogFormEvents();
    private readonly Dictionary<string, List<Action<IScriptObject?, DialogEventArgs>>> eventFctHandlers = new Dictionary<string, List<Action<IScriptObject?, DialogEventArgs>>>();
    private readonly Dictionary<string, List<Func<IScriptObject?, Task>>> eventTimerHandlers = new Dictionary<string, List<Func<IScriptObject?, Task>>>();
    private readonly object locker = new object();

    private readonly Dictionary<string, DialogFormVarType> variables = new Dictionary<string, DialogFormVarType>();

    /// <summary>
    /// Count 1, max 1: ticks run one at a time across all timer names. A tick that arrives while
    /// another tick's handlers are still awaiting waits until they finish.
    /// </summary>
    private readonly SemaphoreSlim _timerSemaphore = new SemaphoreSlim(initialCount: 1,1 );

    /// <summary>
    /// The name lookup sits outside the try on purpose. An unknown name returns before the
    /// semaphore is taken, so the finally can never release a slot that was not acquired.
    /// </summary>
    private async void TimerEvent(string name) {
        if(!eventTimerHandlers.TryGetValue(name, out var timerEventHandlerList)) return;
        try {

            await _timerSemaphore.WaitAsync();

            // Handlers under one name run in registration order, and each is awaited before the
            // next starts.
            foreach(var timerEventHandler in timerEventHandlerList) {
                await timerEventHandler(TypeScriptInstance);
            }
        } catch(Exception e) {
            log.Error(e, "Fehler bei der Ausführung des Timers {Name}", name);
        } finally {
            _timerSemaphore.Release();
        }
    }


    private void ExecuteFct(string name) {
        log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ", Thread.CurrentThread.GetApartmentState(), Environment.CurrentManagedThreadId);
        log.Debug("Aktionen wird ausgeführt {Name}", name);
        // Also reached for buttons declared with a null action, since no handler was stored for
        // them.
        if(!eventFctHandlers.TryGetValue(name, out var eventHandlerList)) {
            log.Debug("{Name} es sind keine Aktionen deffiniert", name);
            return;
        }
        // One args instance is passed to every handler of this click.
        var args = new DialogEventArgs
        {
            IsRightClicked = false
        };
        // Left-click handlers run under the same lock as Delay. Left clicks are therefore
        // serialized with each other and with Delay on other threads. On the same thread the
        // Monitor lock is reentrant.
        lock(locker) {
            foreach(var eventHandler in eventHandlerList) {
                eventHandler(TypeScriptInstance, args);
            }
        }
        log.Debug("Aktionen ausgeführt {Name}", name);

    }


    /// <summary>
    /// Uses the same handler list as a left click. The only difference is IsRightClicked, and these
    /// handlers run without the lock.
    /// </summary>
    private void ExecuteFctRightClick(string name) {
        log.Debug("ApartmentState: {ApartmentState}, ThreadId: {ThreadId}  ", Thread.CurrentThread.GetApartmentState(), Environment.CurrentManagedThreadId);
        log.Debug("Aktionen wird ausgeführt {Name}", name);
        if(!eventFctHandlers.TryGetValue(name, out var eventHandlerList)) {
            log.Debug("{Name} es sind keine Aktionen deffiniert", name);
            return;
        }
        var args = new DialogEventArgs {
            IsRightClicked = true
        };

        foreach(var eventHandler in eventHandlerList) {
            eventHandler(TypeScriptInstance, args);
        }
        log.Debug("Aktionen wurde ausgeführt {Name}", name);
    }
    protected override void Dispose(bool disposing) {
        try {
            // Unadvise needs the connection point, so it has to run before the release. Setting
            // the field to null makes a second Dispose skip this block.
            if(connectionPoint != null) {
                connectionPoint.Unadvise(sinkCookie);
                Marshal.ReleaseComObject(connectionPoint);
                connectionPoint = null;
            }
        } catch(Exception e) {
            Log.Error(e, "Freigabe des ConnectionPoint nicht möglich");
        }
        try {
            if(sink != null) {
                sink.ExecuteFctEvent -= ExecuteFct;
                sink.ExecuteFctRightClickEvent -= ExecuteFctRightClick;
                sink.TimerEventEvent -= TimerEvent;
            }
        } catch(Exception e) {
            Log.Error(e, "Freigabe der Sink.Events nicht möglich");
        }
        // Clearing the lists drops the references to the script delegates held by this object.
        eventFctHandlers?.Clear();
        eventTimerHandlers?.Clear();

        base.Dispose(disposing);
    }
}
}
