/*
 * Exposes the details of a COM error object as read-only properties. Unlike the Task-returning
 * wrappers in ListViews, each getter here is synchronous and returns the plain value.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

using System;
using System.Windows.Forms;

namespace calvalor.SDK.CRMApplication
{
    [SDKClass(SDKInitializationType = SDKInitializationType.PreInitialized, Idempotent = true, SDKAvailability = SDKAvailability.Always)]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class OLEError : COMInstanceObject
    {
        [SDKIgnore]
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public OLEError(object instance) : base(instance, true) { }
		
        /// <summary>
        /// Every read calls the base helper again, so the value is fetched on each access and is
        /// not cached in this object.
        /// </summary>
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int ErrorCode { get => InvokePropertyGet<int>(); }

        /// <summary>
        /// The appendix and ErrorText are separate reads, so a caller that wants both needs two
        /// invocations.
        /// </summary>
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ErrorAppendix { get => InvokePropertyGet<string>(); }

        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ErrorText { get => InvokePropertyGet<string>(); }

        /// <summary>
        /// This is a second int code, read independently of ErrorCode; the two can be compared to
        /// tell them apart.
        /// </summary>
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int NativeErrorCode { get => InvokePropertyGet<int>(); }

	}
}
