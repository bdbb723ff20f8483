namespace calvalor.SDK.CRMApplication
{
    using System;
    using Calvalor.Scripting.SDKCore;
    using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
    /// <include file="WebElement.xml" path="docu/Class[@name=&quot;WebElement&quot;]/*" />
    [SDKClass]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class WebElement : COMInstanceObject
    {
        /// <include file="WebElement.xml" path="docu/Class[@name=&quot;WebElement&quot;]/constructors/constructor[@name=&quot;WebElementObject&quot;]/*" />
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        [SDKIgnore]
        public WebElement(object instance) : base(instance, true)
        {
        }

        /// <include file="WebElement.xml" path="docu/Class[@name=&quot;WebElement&quot;]/properties/property[@name=&quot;WebElementID&quot;]/*" />
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ID => InvokePropertyGet<string>("ID");
    }
}
