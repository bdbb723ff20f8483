/*
 * Holds a settable address of five strings (country, city, ZIP, street and house number) that
 * script code can create and fill. It has no behaviour beyond its properties and is exposed
 * through the SDK class attributes for the Windows client only.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

using calvalor.SDK.CRMApplication.Internal.Attributes;

namespace calvalor.SDK.CRMApplication.Classes;

[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
[CRM12Version(0)]
[SDKClass(SDKAvailability = SDKAvailability.CrmWindowsClient)]
public class DialogInputAddress
{
    /// <summary>
    /// Parameterless so a script can create an empty instance and assign properties one by one;
    /// every property is null until set, since none has an initializer.
    /// </summary>
    [SDKConstructor(AddInstanceParameter = false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public DialogInputAddress()
    {
    }

    /// <summary>
    /// The county.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string Country { get; set; }

    /// <summary>
    /// The city/location.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string City { get; set; }

    /// <summary>
    /// The ZIP code.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string ZIP { get; set; }

    /// <summary>
    /// The name of the street
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string Street { get; set; }

    /// <summary>
    /// The street number.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string HouseNumber { get; set; }
}
