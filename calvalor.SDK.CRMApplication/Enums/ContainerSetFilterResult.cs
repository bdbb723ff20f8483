using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Ergebnis beim Setzen eines Filters auf einen Container
/// </summary>
[SDKEnumClass]
public class ContainerSetFilterResult : EnumIntBase
{
    /// <summary>
    /// Filter konnte angewendet werden
    /// </summary>
    public static ContainerSetFilterResult Success { get; } = new ContainerSetFilterResult(1, "Filter konnte ausgeführt werden");

    ///<summary>
    /// Filter wurde nicht gefunden
    ///</summary>
    public static ContainerSetFilterResult FilterNotFound { get; } = new ContainerSetFilterResult(-1, "Filterausdruck wurde nicht gefunden");

    /// <summary>
    /// Container wurde nicht gefunden oder ist nicht sichtbar
    /// </summary>
    public static ContainerSetFilterResult ContainerNotFound { get; } = new ContainerSetFilterResult(0, "Container nicht sichtbar oder nicht gefunden");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public ContainerSetFilterResult(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static ContainerSetFilterResult Flags([SDKParam(typeof(ContainerSetFilterResult[]), IsParam = true)] IList flags)
    {
        // A null list returns null instead of an object.
        if (flags is null)
        {
            return null;
        }

        return new ContainerSetFilterResult(flags.ToArray<ContainerSetFilterResult>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private ContainerSetFilterResult(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// The ids follow the CRM result code: 1 means success, 0 means the container is missing or
    /// hidden, and -1 means the filter expression was not found. Any other code throws
    /// ArgumentOutOfRangeException instead of being reported as a failure value.
    /// </summary>
    internal static ContainerSetFilterResult GetFromInt(int id)
    {
        return id switch
        {
            1 => Success,
            -1 => FilterNotFound,
            0 => ContainerNotFound,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
