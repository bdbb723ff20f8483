/*
 * Exposes an address record held by a COM object as read-only string properties. The constructor
 * hands the wrapped instance to the base class. Each getter then forwards to
 * InvokePropertyGet<string> with a fixed member name, so every read goes to the underlying object
 * when it is made and nothing is cached here. The getters pass string literals rather than nameof.
 * Renaming a C# property therefore leaves the member it reads unchanged, while editing a literal
 * changes which member is read. There are no setters, so values can't be written through this
 * class.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// AddressInformation
    /// <para>Provides information on CommTouch addresses.</para>
    /// <para>Übersicht über alle Mitglieder der calvalor.SDK.CRMApplication.AddressInfo-Klasse:
    /// <a href="calvalor-cRMApplication-addressInfo.html">AddressInfo, alle Mitglieder</a></para>
    /// </summary>
    [SDKClassAttribute(null, null, SDKInitializationType.Internal, SDKAvailability.All, true, true, null, false)]
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class AddressInfo : COMInstanceObject
    {
        /// <summary>
        /// Keeps the passed object as the target of every getter in this class; the second base
        /// argument is fixed to true for all instances made here. Nothing is checked at
        /// construction: names such as FldCity or ID are used only when a getter runs, so any
        /// mismatch with the wrapped object can show up only on that read. Because no getter
        /// caches, reading the same property twice makes two calls, and the two results can differ
        /// if the underlying record changes in between.
        /// </summary>
        [SDKIgnore]
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public AddressInfo(object instance) : base(instance, true) { }

        /// <summary>
        /// FldAdministrativeDistrict
        /// <para>Provides the administrative district.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldAdministrativeDistrict { get => InvokePropertyGet<string>("FldAdministrativeDistrict"); }

        /// <summary>
        /// FldCity
        /// <para>Provides the name of the city.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldCity { get => InvokePropertyGet<string>("FldCity"); }

        /// <summary>
        /// FldCountry
        /// <para>Provides the country.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldCountry { get => InvokePropertyGet<string>("FldCountry"); }

        /// <summary>
        /// FldCounty
        /// <para>Provides the county name.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldCounty { get => InvokePropertyGet<string>("FldCounty"); }

        /// <summary>
        /// FldFederalState
        /// <para>Provides the federal state.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldFederalState { get => InvokePropertyGet<string>("FldFederalState"); }

        /// <summary>
        /// FldHousenumber
        /// <para>Provides the house number.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldHousenumber { get => InvokePropertyGet<string>("FldHousenumber"); }

        /// <summary>
        /// FldStreet
        /// <para>Provides the street name.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldStreet { get => InvokePropertyGet<string>("FldStreet"); }

        /// <summary>
        /// FldZIP
        /// <para>Provides the ZIP code.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FldZip { get => InvokePropertyGet<string>("FldZip"); }

        /// <summary>
        /// ID
        /// <para>(Inherited from calvalor.SDK.CRMApplication.ObjectBaseBaseInfo.)<br></br><br></br>Provides the ID.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ID { get => InvokePropertyGet<string>("ID"); }

        /// <summary>
        /// Name
        /// <para>(Inherited from calvalor.SDK.CRMApplication.ObjectBaseBaseInfo.)<br></br><br></br>Provides the name.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Name { get => InvokePropertyGet<string>("Name"); }
    }
}
