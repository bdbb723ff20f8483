/*
 * Wraps an instance object handed to the constructor as a read-only item with three values: Key,
 * Value and Type. Each getter asks the base class for the value by its property name on every
 * read. Nothing is cached in this class, so two reads can return different results if the
 * underlying object changes.
 */
using System;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication
{
    [SDKClass(null, null, SDKInitializationType.Custom, SDKAvailability.Always, true, true, null, false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class CompanyInfoUserDefinedItem : COMInstanceObject
    {
        /// <summary>
        /// SDKIgnore keeps this constructor out of what the SDK attributes expose; it only forwards
        /// the instance and true to the base class.
        /// </summary>
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public CompanyInfoUserDefinedItem(object instance)
            : base(instance, true)
        {
        }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Key
        {
            get { return InvokePropertyGet<String>("Key"); }
        }
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Value
        {
            get { return InvokePropertyGet<String>("Value"); }
        }
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int Type
        {
            // Type is read as Int32, unlike the other two values, which are strings; the wrapper
            // gives the number no meaning of its own.
            get { return InvokePropertyGet<Int32>("Type"); }
        }
    }
}
