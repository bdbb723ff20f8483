/*
 * Wraps an instance object as a container that can hand out its current record, copy its current
 * record set, open context menus, apply a named filter and update. Each member sends its call
 * through the base class's invoke helpers, passing the member name as a string. InternalVersion
 * decides which members may run and which argument list CurrentRecordSetCopy sends. The async
 * methods contain no await, so they finish synchronously and return already completed tasks.
 */
using System;
using System.Threading.Tasks;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication
{
    [SDKClass(null, null, SDKInitializationType.Custom, SDKAvailability.Always, true, true, null, false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class Container : COMInstanceObject
    {
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Container(object instance)
            : base(instance, true)
        {
        }

        [CRM12Version(0, false, "Verhaltensänderung. Der Standardparameter forwardOnly wurde von `false` auf `SolutionDefault` geändert")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<RecordSet> CurrentRecordSetCopy(CRMCursorMode cursorMode = null)
        {
            // A null cursorMode falls back to SolutionDefault, whose id is sent as the only
            // argument on versions 12.0 and later. The id is computed even when the older branch
            // below does not use it.
            int mode = (cursorMode ?? CRMCursorMode.SolutionDefault).id;
            if (InternalVersion.IsLowerThan(12, 0))
            {
                // Below version 12.0 the call is sent with no arguments, so any cursorMode the
                // caller passes has no effect.
                return InvokeFunctionNoParamGetInstance<RecordSet>(nameof(CurrentRecordSetCopy));
            }
            else
            {
                return InvokeFunctionGetInstance<RecordSet>(new object[] { mode }, nameof(CurrentRecordSetCopy));
            }
        }
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<Record> CurrentRecord
        {
            // Unlike the async methods, this getter calls Task.FromResult directly, so an
            // exception from the invoke is thrown by the getter itself rather than stored in the
            // returned task.
            get { return Task.FromResult(InvokeFunctionNoParamGetInstance<Record>("CurrentRecord")); }
        }
        [CRM12Version(0, true)]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> InvokeDataContextMenu(int menuId, string fieldName)
        {
            // The check against version 12.0 runs before the invoke, so the call below is reached
            // only if the guard returns normally.
            InternalVersion.GuardMethod(12, 0, "InvokeDataContextMenu");
            return InvokeFunction<bool>(new object[] { menuId, fieldName }, "InvokeDataContextMenu");
        }
        [CRM12Version(0, true)]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> InvokeTitleContextMenu(int menuId, string fieldName)
        {
            InternalVersion.GuardMethod(12, 0, "InvokeTitleContextMenu");
            return InvokeFunction<bool>(new object[] { menuId, fieldName }, "InvokeTitleContextMenu");
        }
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<ContainerSetFilterResult> SetFilterByName(string name)
        {
            // The filter call returns a raw int, and GetFromInt turns it into a result object. How
            // unknown values are handled depends on GetFromInt.
            return ContainerSetFilterResult.GetFromInt(InvokeFunction<int>(new object[] { name }, "SetFilterByName"));
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> Update()
        {
            // Because the method contains no await, a failure in the invoke is stored in the
            // returned task and only surfaces when the caller awaits it.
            return InvokeFunctionNoParam<bool>("Update");
        }
    }
}
