/*
 * Splits one packed version number into a major and a minor part and compares it with a required
 * major/minor pair. IsLowerOrEqual and IsGreaterOrEqual are built from IsEqual plus IsLowerThan or
 * IsGreaterThan. The three internal guards use IsLowerThan to reject a method or property on a
 * version older than the one it needs, throwing NotSupportedException with a German message that
 * names the calling member.
 */
using System.Runtime.CompilerServices;

using combitCRM.SDK.WindowsClient.Shared.Internal;

using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.CRMApplication.Classes;

[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
[SDKClass("CRMVersion", SDKAvailability = SDKAvailability.CrmWindowsClient)]
public class CRMVersionClass : CRMVersion
{
    readonly int major;
    readonly int minor;

    [SDKIgnore]
    internal CRMVersionClass(long version) : base(version)
    {
        // The bits above the lowest 16 give major and the lowest 16 bits give minor; for example,
        // 786437 = 12 * 65536 + 5 yields major 12 and minor 5.
        major = (int)(version / 0x10000);
        minor = (int)(version % 0x10000);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public int Major => major;
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public int Minor => minor;

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool IsLowerThan(uint major, uint minor)
    {
        // Majors decide first and minors only break a tie, so 12.5 is lower than 12.10 and 11.99
        // is lower than 12.0; comparing the int properties with uint arguments widens both to
        // long.
        return Major < major || (Major == major && Minor < minor);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool IsLowerOrEqual(uint major, uint minor)
    {
        return IsEqual(major, minor) || IsLowerThan(major, minor);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool IsGreaterThan(uint major, uint minor)
    {
        return Major > major || (Major == major && Minor > minor);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool IsGreaterOrEqual(uint major, uint minor)
    {
        return IsEqual(major, minor) || IsGreaterThan(major, minor);
    }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool IsEqual(uint major, uint minor)
    {
        return Major == major && Minor == minor;
    }

    /// <summary>
    /// Throws only when the current version is below the required one; an equal or higher version
    /// passes. CallerMemberName fills in the caller's name, and the minor is padded to three
    /// digits, so 12 and 5 show as 12.005.
    /// </summary>
    internal void GuardMethod(uint major, uint minor, [CallerMemberName] string? memberName = null)
    {
        if (IsLowerThan(major, minor))
        {
            throw new NotSupportedException($"Die Methode '{memberName}' wird erst ab Version '{major}.{minor:000}' unterstützt. Aktuelle Version '{ToString()}'");
        }
    }

    internal void GuardPropertyGet(uint major, uint minor, [CallerMemberName] string? memberName = null)
    {
        if (IsLowerThan(major, minor))
        {
            throw new NotSupportedException($"Die Eigenschaft '{memberName}' kann erst ab Version '{major}.{minor:000}' abgefragt werden. Aktuelle Version '{ToString()}'");
        }
    }

    /// <summary>
    /// Same check as the other guards, differing only in the message, which speaks of setting a
    /// property.
    /// </summary>
    internal void GuardPropertySet(uint major, uint minor, [CallerMemberName] string? memberName = null)
    {
        if (IsLowerThan(major, minor))
        {
            throw new NotSupportedException($"Die Eigenschaft '{memberName}' kann erst ab Version '{major}.{minor:000}' gesetzt werden. Aktuelle Version '{ToString()}'");
        }
    }
}
