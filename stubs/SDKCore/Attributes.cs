// Stand-in for the scripting host's SDK core API (attributes the SDK libraries put on their
// script types). Called members only: every constructor and named-argument form the libraries
// use, keeping the values for whoever reads them.
using Calvalor.Scripting.SDKCore.Enums;

namespace Calvalor.Scripting.SDKCore
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class SDKClassAttribute : Attribute
    {
        public SDKClassAttribute() { }

        public SDKClassAttribute(string? availableTypescriptFunctions, string? availableServerSideCalcTypes = null,
            SDKInitializationType initializationType = default, SDKAvailability sdkAvailability = default,
            bool includeInPseudoConstructor = true, bool implementsDisposable = true, string? description = null,
            bool createPsuedoConstructorWhenInstantiable = false)
        {
            Name = availableTypescriptFunctions;
            AlternateSDKName = availableServerSideCalcTypes;
            InitializationType = initializationType;
            Availability = sdkAvailability;
            IncludeInPseudoConstructor = includeInPseudoConstructor;
            ImplementsDisposable = implementsDisposable;
            Description = description;
        }

        public SDKClassAttribute(string? name, string? alternateSDKName, SDKInitializationType initializationType, SDKAvailability availability)
            : this(name, alternateSDKName, initializationType, availability, true) { }

        public SDKClassAttribute(string name, SDKAvailability availability, bool includeInPseudoConstructor, bool implementsDisposable)
            : this(name, null, default, availability, includeInPseudoConstructor, implementsDisposable) { }

        public SDKClassAttribute(string name, SDKInitializationType initialization) : this(name, null, initialization) { }

        public SDKClassAttribute(SDKAvailability availability) => Availability = availability;

        public SDKClassAttribute(bool global, SDKAvailability availability, bool needsSDKSupport, bool readOnly,
            string general_type, SDKInitializationType initializationType)
        {
            Global = global;
            Availability = availability;
            NeedsSDKSupport = needsSDKSupport;
            ReadOnly = readOnly;
            GeneralType = general_type;
            InitializationType = initializationType;
        }

        public SDKClassAttribute(SDKInitializationType type, SDKAvailability Availability)
        {
            InitializationType = type;
            this.Availability = Availability;
        }

        public string? Name { get; set; }
        public string? AlternateSDKName { get; set; }
        public string? Description { get; set; }
        public SDKInitializationType InitializationType { get; set; }
        public SDKInitializationType SDKInitializationType { get => InitializationType; set => InitializationType = value; }
        public SDKAvailability Availability { get; set; }
        public SDKAvailability SDKAvailability { get => Availability; set => Availability = value; }
        public bool IncludeInPseudoConstructor { get; set; }
        public bool ImplementsDisposable { get; set; }
        public bool Idempotent { get; set; }
        public bool IsTypeExportEnabled { get; set; }
        public bool Global { get; set; }
        public bool NeedsSDKSupport { get; set; }
        public bool ReadOnly { get; set; }
        public string? GeneralType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SDKEnumClassAttribute : Attribute
    {
        public SDKEnumClassAttribute() { }

        public SDKEnumClassAttribute(string? name, bool exportEnumKeyWhenCasting = false)
        {
            Name = name;
            ExportEnumKeyWhenCasting = exportEnumKeyWhenCasting;
        }

        public SDKEnumClassAttribute(SDKAvailability availability, bool exportEnumKeyWhenCasting = false)
        {
            Availability = availability;
            ExportEnumKeyWhenCasting = exportEnumKeyWhenCasting;
        }

        public SDKEnumClassAttribute(bool global, SDKAvailability availability, bool needsSDKSupport, bool readOnly)
        {
            Global = global;
            Availability = availability;
            NeedsSDKSupport = needsSDKSupport;
            ReadOnly = readOnly;
        }

        public string? Name { get; set; }
        public SDKAvailability Availability { get; set; }
        public bool ExportEnumKeyWhenCasting { get; set; }
        public bool Global { get; set; }
        public bool NeedsSDKSupport { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsBitfield { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SDKEnumPropertyTypeAttribute : Attribute
    {
        public string? UseInitValueOf { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SDKIgnoreAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SDKGenericMethodParamAttribute : Attribute
    {
        public SDKGenericMethodParamAttribute(string name, Type hostType, Type extendsType)
        {
            Name = name;
            HostType = hostType;
            ExtendsType = extendsType;
        }

        public string Name { get; }
        public Type HostType { get; }
        public Type ExtendsType { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class SDKGenericPropertyTypeAttribute : Attribute
    {
        public SDKGenericPropertyTypeAttribute(string name) => Name = name;

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class SDKParamAttribute : Attribute
    {
        public SDKParamAttribute(Type type) => Type = type;

        public Type Type { get; }
        public bool IsParam { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class SDKPropertyTypeAttribute : Attribute
    {
        public SDKPropertyTypeAttribute(Type type) => Type = type;

        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class SDKReturnTypeAttribute : Attribute
    {
        public SDKReturnTypeAttribute(Type type) => Type = type;

        public Type Type { get; }
    }

    /// <summary>The version of the host from which a member is there.</summary>
    public class SDKVersion
    {
        public SDKVersion(uint major, uint servicePack)
        {
            Major = major;
            ServicePack = servicePack;
        }

        public uint Major { get; }
        public uint ServicePack { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SDKVersionAttribute : Attribute
    {
        public SDKVersionAttribute(SDKVersion version, bool causesException, string? description = null)
        {
            Version = version;
            CausesException = causesException;
            Description = description;
        }

        public SDKVersion Version { get; }
        public bool CausesException { get; }
        public string? Description { get; }
    }

    [AttributeUsage(AttributeTargets.Constructor)]
    public class SDKConstructorAttribute : Attribute
    {
        public bool AddInstanceParameter { get; set; } = true;
    }
}

namespace Calvalor.Scripting.SDKCore.Enums
{
    public enum SDKAvailability
    {
        All, Always, Everywhere, Global, Public, Scripts, Server, Calvalor, COMOnly, CrmComAvailable,
        CrmWindowsClient, IncludeInCoreScripts, ViaCRMScript
    }

    public enum SDKInitializationType
    {
        Automatic, ByExecutionContext, ByReference, CRMCall, Custom, Instance, Internal, NewInstance,
        NoneInitialized, pleaseDeclareMe, PreInitialized, PropertyOnDemand, RequiresApplicationInstance, SDK, ShadowStateKeepAlive, VARIABLE
    }
}
