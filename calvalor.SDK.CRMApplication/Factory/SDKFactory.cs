/*
 * Sets up this SDK for a script host, where the actual host and enum class registration happens
 * through attributes on those classes rather than here. BuildInto therefore only logs its steps
 * and calls two empty helpers. AppendModuleContext fills the per-module map that scripts see. It
 * adds a CRMApplication wrapper around the host's COM object and a CRMEvent carrying the
 * right-click flag and, when supplied, an event dispatch object. It then adds named ClearScript
 * host types for the SDK's classes and enum classes.
 */
using calvalor.SDK.CRMApplication.Classes;
using calvalor.SDK.CRMApplication.Dialog;
using Microsoft.ClearScript;
using Calvalor.Scripting.SDKCore.Factory;
using calvalor.SDK.Shared.Core;
using System;
using System.Collections.Generic;

namespace calvalor.SDK.CRMApplication.Factory
{
#nullable enable
    /// <summary>
    /// Implements both factory interfaces through static members only; every public entry point
    /// carries the same Obsolete marker, so callers compiling against it get a warning.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class SDKFactory : ISDKFactory, IModuleSDKFactory
    {

        /// <summary>
        /// The receiver is only handed to the two helpers, and both have empty bodies, so the
        /// observable effect of this method is the four debug log lines.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public static void BuildInto(ISDKReceiver receiver, Dictionary<string, object> parameters)
        {
            Serilog.Log.Debug("SDK Factory für calvalor.SDK.CRMApplication wird ausgeführt");

            Serilog.Log.Debug("SDK Factory AddHostClasses");
            // Host classes are logged and passed first, then enum classes; the order has no effect
            // today because neither helper touches the receiver.
            AddGlobalSDKHostClasses(receiver);

            Serilog.Log.Debug("SDK Factory AddHostEnum");
            AddGlobalSDKEnumClasses(receiver);

            Serilog.Log.Debug("SDK Factory Finished");
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public static void AppendModuleContext(IDictionary<string, object> map, Dictionary<string, object> parameters)
        {
            // Looks up the host's COM object under the key "COM.CRMObject" and wraps it in a
            // CRMApplication before anything else is added to the map; the literal false is passed
            // straight to the CRMApplication constructor.
            var crmObject = parameters.GetRequiredObject("COM.CRMObject", "calvalor.SDK.CRMApplication");
            IModuleSDKFactory.AddMappedObject(map, new CRMApplication(crmObject, false));
            bool rightClicked = false;
            // Only a boxed bool under "RightClicked" is accepted; a missing key, a null value or
            // another type such as the string "true" all leave rightClicked false.
            if (parameters.TryGetValue("RightClicked", out var value) && value is bool b)
            {
                rightClicked = b;
            }
            else
            {
                // Reassigns the value it already had, so both branches end with a defined flag
                // before the CRMEvent is built.
                rightClicked = false;
            }
            // With an IDispatch under "EventDispatch" the event wrapper is built from that
            // dispatch plus the flag; a missing key or any other value type falls to the
            // constructor that takes only the flag.
            if (parameters.TryGetValue("EventDispatch", out var eventDispatch) && eventDispatch is Calvalor.Scripting.SDKCore.Interfaces.IDispatch dispatch)
            {
                IModuleSDKFactory.AddMappedObject(map, new CRMEvent(dispatch, rightClicked));
            }
            else
            {
                IModuleSDKFactory.AddMappedObject(map, new CRMEvent(rightClicked));
            }
            // The return value is ignored because map is non-null here, so the helper fills this
            // same dictionary in place.
            AppendModuleHostTypeMap(map);
        }

        private static void AddGlobalSDKHostClasses(ISDKReceiver receiver)
        {
            // Die Registrierung findet über Attribute statt, vergleiche die einzelnen HostClasses
        }
        private static void AddGlobalSDKEnumClasses(ISDKReceiver receiver)
        {
            // Die Registrierung findet über Attribute statt, vergleiche die einzelnen EnumClasses
        }

        /// <summary>
        /// Passing null creates a new Dictionary with the default comparer. Otherwise the given
        /// dictionary is filled and returned unchanged in identity. Entries are written through the
        /// indexer, so an existing key is overwritten instead of causing an exception.
        /// </summary>
        private static IDictionary<string, object> AppendModuleHostTypeMap(IDictionary<string, object>? map = null)
        {
            if (map == null)
            {
                map = new Dictionary<string, object>();
            }


            // Each key is a type name plus "_Type", and ToHostType wraps the .NET type so script
            // code can reach its public static members and constructors through that name.
            map["AddressInfo_Type"] = typeof(calvalor.SDK.CRMApplication.AddressInfo).ToHostType();
            map["Appointment_Type"] = typeof(calvalor.SDK.CRMApplication.Appointment).ToHostType();
            map["Appointments_Type"] = typeof(calvalor.SDK.CRMApplication.Appointments).ToHostType();
            map["Attendee_Type"] = typeof(calvalor.SDK.CRMApplication.Attendee).ToHostType();
            map["Attendees_Type"] = typeof(calvalor.SDK.CRMApplication.Attendees).ToHostType();
            map["Categories_Type"] = typeof(calvalor.SDK.CRMApplication.Categories).ToHostType();
            map["Category_Type"] = typeof(calvalor.SDK.CRMApplication.Category).ToHostType();
            map["CRMVersion_Type"] = typeof(calvalor.SDK.CRMApplication.Classes.CRMVersionClass).ToHostType();
            map["DialogInputAddress_Type"] = typeof(calvalor.SDK.CRMApplication.Classes.DialogInputAddress).ToHostType();
            map["DialogOutputAddress_Type"] = typeof(calvalor.SDK.CRMApplication.Classes.DialogOutputAddress).ToHostType();
            map["VATIDResult_Type"] = typeof(calvalor.SDK.CRMApplication.Classes.VATIDResult).ToHostType();
            map["CompanyInfo_Type"] = typeof(calvalor.SDK.CRMApplication.CompanyInfo).ToHostType();
            map["CompanyInfoUserDefinedItem_Type"] = typeof(calvalor.SDK.CRMApplication.CompanyInfoUserDefinedItem).ToHostType();
            map["Container_Type"] = typeof(calvalor.SDK.CRMApplication.Container).ToHostType();
            // These two keys start with a lowercase letter, and the second reads "cRMEventClass"
            // although the type is CRMEvent. Scripts must use exactly these spellings, since a
            // dictionary created above compares keys case-sensitively.
            map["cRMApplication_Type"] = typeof(calvalor.SDK.CRMApplication.CRMApplication).ToHostType();
            map["cRMEventClass_Type"] = typeof(calvalor.SDK.CRMApplication.CRMEvent).ToHostType();
            map["DataCollection_Type"] = typeof(calvalor.SDK.CRMApplication.DataCollection).ToHostType();
            map["DataItem_Type"] = typeof(calvalor.SDK.CRMApplication.DataItem).ToHostType();
            map["DialogForm_Type"] = typeof(calvalor.SDK.CRMApplication.DialogForm).ToHostType();
            // This is the only type taken from the Dialog namespace; the others come from the root, Classes or Enums namespace.
            map["DialogEventArgs_Type"] = typeof(calvalor.SDK.CRMApplication.Dialog.DialogEventArgs).ToHostType();
            map["DocMngr_Type"] = typeof(calvalor.SDK.CRMApplication.DocMngr).ToHostType();
            map["EmailTool_Type"] = typeof(calvalor.SDK.CRMApplication.EmailTool).ToHostType();
            map["EmailToolMailing_Type"] = typeof(calvalor.SDK.CRMApplication.EmailToolMailing).ToHostType();
            map["EmailToolMailingResults_Type"] = typeof(calvalor.SDK.CRMApplication.EmailToolMailingResults).ToHostType();
            map["EmailToolRecipientList_Type"] = typeof(calvalor.SDK.CRMApplication.EmailToolRecipientList).ToHostType();
            map["EventFieldChange_Type"] = typeof(calvalor.SDK.CRMApplication.EventFieldChange).ToHostType();
            map["InputForm_Type"] = typeof(calvalor.SDK.CRMApplication.InputForm).ToHostType();
            map["Link_Type"] = typeof(calvalor.SDK.CRMApplication.Link).ToHostType();
            map["Links_Type"] = typeof(calvalor.SDK.CRMApplication.Links).ToHostType();
            map["ListAddressInfos_Type"] = typeof(calvalor.SDK.CRMApplication.ListAddressInfos).ToHostType();
            map["ListCodeDefinitions_Type"] = typeof(calvalor.SDK.CRMApplication.ListCodeDefinitions).ToHostType();
            map["ListCompanyInfoUserDefined_Type"] = typeof(calvalor.SDK.CRMApplication.ListCompanyInfoUserDefined).ToHostType();
            map["ListContainers_Type"] = typeof(calvalor.SDK.CRMApplication.ListContainers).ToHostType();
            map["ListEventFieldChange_Type"] = typeof(calvalor.SDK.CRMApplication.ListEventFieldChange).ToHostType();
            map["ListRelations_Type"] = typeof(calvalor.SDK.CRMApplication.ListRelations).ToHostType();
            map["ListViewConfigs_Type"] = typeof(calvalor.SDK.CRMApplication.ListViewConfigs).ToHostType();
            map["ListViews_Type"] = typeof(calvalor.SDK.CRMApplication.ListViews).ToHostType();
            map["ListWebElements_Type"] = typeof(calvalor.SDK.CRMApplication.ListWebElements).ToHostType();
            map["OLEError_Type"] = typeof(calvalor.SDK.CRMApplication.OLEError).ToHostType();
            map["Project_Type"] = typeof(calvalor.SDK.CRMApplication.Project).ToHostType();
            map["Record_Type"] = typeof(calvalor.SDK.CRMApplication.Record).ToHostType();
            map["RecordSet_Type"] = typeof(calvalor.SDK.CRMApplication.RecordSet).ToHostType();
            map["RecurrencePattern_Type"] = typeof(calvalor.SDK.CRMApplication.RecurrencePattern).ToHostType();
            map["Relation_Type"] = typeof(calvalor.SDK.CRMApplication.Relation).ToHostType();
            map["TimeManager_Type"] = typeof(calvalor.SDK.CRMApplication.TimeManager).ToHostType();
            map["ToDo_Type"] = typeof(calvalor.SDK.CRMApplication.ToDo).ToHostType();
            map["ToDos_Type"] = typeof(calvalor.SDK.CRMApplication.ToDos).ToHostType();
            map["User_Type"] = typeof(calvalor.SDK.CRMApplication.User).ToHostType();
            map["Users_Type"] = typeof(calvalor.SDK.CRMApplication.Users).ToHostType();
            map["View_Type"] = typeof(calvalor.SDK.CRMApplication.View).ToHostType();
            map["ViewConfig_Type"] = typeof(calvalor.SDK.CRMApplication.ViewConfig).ToHostType();
            map["WebElement_Type"] = typeof(calvalor.SDK.CRMApplication.WebElement).ToHostType();
            // From here on the enum classes are exposed. A script can read shared instances such
            // as DayOfWeekMask_Type.Monday or call the public static Flags to combine several
            // values into one instance.
            map["AttendeeType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.AttendeeType).ToHostType();
            map["ContainerSetFilterResult_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.ContainerSetFilterResult).ToHostType();
            map["CRMCursorMode_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.CRMCursorMode).ToHostType();
            map["CRMEnvironment_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.CRMEnvironment).ToHostType();
            // DayOfWeekMask is the bitfield enum class, with one bit per day from Sunday = 1 to
            // Saturday = 64. A combined value such as 2 | 32 = 34 stands for Monday and Friday.
            map["DayOfWeekMask_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DayOfWeekMask).ToHostType();
            map["DBTableType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DBTableType).ToHostType();
            map["DialogAddressMode_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DialogAddressMode).ToHostType();
            map["DialogChoiceIcon_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DialogChoiceIcon).ToHostType();
            map["DialogFormVarType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DialogFormVarType).ToHostType();
            map["DialogInputType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DialogInputType).ToHostType();
            map["DialogResult_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DialogResult).ToHostType();
            map["DialogSyntaxColoring_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.DialogSyntaxColoring).ToHostType();
            map["Edition_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.Edition).ToHostType();
            map["FldType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.FldType).ToHostType();
            map["FldTypePhys_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.FldTypePhys).ToHostType();
            map["FormulaResultType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.FormulaResultType).ToHostType();
            map["GeoFilterOperation_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.GeoFilterOperation).ToHostType();
            map["GeoFilterType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.GeoFilterType).ToHostType();
            map["GeoMultipleResultAction_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.GeoMultipleResultAction).ToHostType();
            map["InputFormMode_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.InputFormMode).ToHostType();
            map["MsgBoxButton_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.MsgBoxButton).ToHostType();
            map["MsgBoxIcon_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.MsgBoxIcon).ToHostType();
            map["NotGeocodedRecordAction_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.NotGeocodedRecordAction).ToHostType();
            map["OFNFlags_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.OFNFlags).ToHostType();
            map["PrintOutputMedia_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.PrintOutputMedia).ToHostType();
            map["RecordSetFilterType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.RecordSetFilterType).ToHostType();
            map["RecurrenceType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.RecurrenceType).ToHostType();
            map["RelationType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.RelationType).ToHostType();
            map["SortOrderChoices_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.SortOrderChoices).ToHostType();
            map["TimeManagerType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.TimeManagerType).ToHostType();
            map["TMActionID_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.TMActionID).ToHostType();
            map["TMActionType_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.TMActionType).ToHostType();
            map["TMViewConstants_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.TMViewConstants).ToHostType();
            map["UILanguage_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.UILanguage).ToHostType();
            map["ViewMode_Type"] = typeof(calvalor.SDK.CRMApplication.Enums.ViewMode).ToHostType();

            // Returns the map that was filled, which is the caller's own dictionary whenever one
            // was passed in.
            return map;
        }

    }
}
