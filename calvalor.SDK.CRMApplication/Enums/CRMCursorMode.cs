using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Der Mechanismus der zum Adressieren eines Datensatzes innerhalb eines RecordSets verwendet wird
/// </summary>
[SDKEnumClass]
public class CRMCursorMode : EnumIntBase
{
    /// <summary>
    /// Solution-Standard
    /// </summary>
    public static CRMCursorMode SolutionDefault { get; } = new CRMCursorMode(0, "Solution-Standard");

    /// <summary>
    /// Voll-Dynamischer Cursor
    /// </summary>
    public static CRMCursorMode FullDynamic { get; } = new CRMCursorMode(1, "Voll-Dynamisch");

    /// <summary>
    /// Nur-Vorwärts-Cursor
    /// </summary>
    public static CRMCursorMode ForwardOnly { get; } = new CRMCursorMode(2, "Nur-Vortwärts");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public CRMCursorMode(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static CRMCursorMode Flags([SDKParam(typeof(CRMCursorMode[]), IsParam = true)] IList flags)
    {
        // A null list yields null and no combined value is created.
        if (flags is null)
        {
            return null;
        }

        return new CRMCursorMode(flags.ToArray<CRMCursorMode>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private CRMCursorMode(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Ids 0 to 2 map to the shared static instances, with 0 meaning the solution default. Any
    /// other cursor mode id throws ArgumentOutOfRangeException, so a new mode from the CRM needs
    /// its own case.
    /// </summary>
    internal static CRMCursorMode GetFromInt(int id)
    {
        return id switch
        {
            0 => SolutionDefault,
            1 => FullDynamic,
            2 => ForwardOnly,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
