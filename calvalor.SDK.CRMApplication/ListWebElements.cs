/*
 * Wraps a COM-backed collection of web elements and exposes one lookup that returns a WebElement
 * wrapper for a string identifier through the base class's invoke helper.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace calvalor.SDK.CRMApplication
{
    [SDKClass(SDKInitializationType = SDKInitializationType.PreInitialized, Idempotent = true, SDKAvailability = SDKAvailability.Always)]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class ListWebElements : COMInstanceObject
    {
        [SDKIgnore]
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public ListWebElements(object instance) : base(instance, true) { }
		
        /// <summary>
        /// The string is passed as the only entry of an argument array. With no await, the call
        /// runs synchronously, and any exception is held in the returned Task.
        /// </summary>
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<WebElement> ItemByName(string webElementId) { return InvokeFunctionGetInstance<WebElement>(new object[] { webElementId }); }

	}
}
