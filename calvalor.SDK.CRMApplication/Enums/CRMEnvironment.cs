using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Zeigt an, welche Art von Skriptumgebung vorliegt
/// </summary>
[SDKEnumClass]
public class CRMEnvironment : EnumIntBase
{
    /// <summary>
    /// Unbekannt
    /// </summary>
    public static CRMEnvironment Unkown { get; } = new CRMEnvironment(0, "Unbekannte Skriptumgebung");

    /// <summary>
    /// Windows
    /// </summary>
    public static CRMEnvironment Windows { get; } = new CRMEnvironment(1, "Windows");

    /// <summary>
    /// Web
    /// </summary>
    public static CRMEnvironment Web { get; } = new CRMEnvironment(2, "Web");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public CRMEnvironment(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static CRMEnvironment Flags([SDKParam(typeof(CRMEnvironment[]), IsParam = true)] IList flags)
    {
        // A null list yields null and no combined value is created.
        if (flags is null)
        {
            return null;
        }

        return new CRMEnvironment(flags.ToArray<CRMEnvironment>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private CRMEnvironment(EnumIntBase[] flags) : base(flags)
    {}

    /// <summary>
    /// Here 0 is Unkown. This differs from AttendeeType, where the unknown value is -1. Ids other
    /// than 0, 1 or 2 throw ArgumentOutOfRangeException.
    /// </summary>
    internal static CRMEnvironment GetFromInt(int id)
    {
        return id switch
        {
            0 => Unkown,
            1 => Windows,
            2 => Web,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
