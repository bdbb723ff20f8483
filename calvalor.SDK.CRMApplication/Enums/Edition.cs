/*
 * Defines the fixed set of product editions, each a shared static instance pairing an integer id
 * with a display name. GetFromInt turns a stored id back into one of those instances, and Flags
 * merges several editions into one value through the base class.
 */
using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid product editions.
/// </summary>
[SDKEnumClass]
public class Edition : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid product editions.
    /// </summary>
    public Edition(int id, string name) : base(id, name) { }

    /// <summary>
    /// Contains valid product editions.
    /// </summary>
    public static Edition? Flags([SDKParam(typeof(Edition[]), IsParam = true)] IList flags)
    {
        // A null list gives null, not an empty combination.
        if (flags == null) return null;
        return new Edition(flags.ToArray<Edition>());
    }

    private Edition(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// Only ids 2, 3 and 4 exist, so 0, 1 or any other number has no edition.
    /// </summary>
    private const int ProfessionalId = 2;
    private const int EnterpriseId = 3;
    private const int BasicId = 4;

    /// <summary>
    /// Returns the shared static instance, not a new one. For example, 3 gives Enterprise, while 5
    /// or a combined value throws ArgumentOutOfRangeException.
    /// </summary>
    internal static Edition GetFromInt(int id) => id switch
    {        
        ProfessionalId => Professional,
        EnterpriseId => Enterprise,
        BasicId => Basic,
        _ => throw new ArgumentOutOfRangeException()
    };

    /// <summary>
    /// Gets the <see cref="Edition"/>.
    /// </summary>
    public static Edition Professional { get; } = new(ProfessionalId, "Professional Edition");
    public static Edition Enterprise { get; } = new(EnterpriseId, "Enterprise Edition");
    public static Edition Basic { get; } = new(BasicId, "Basic Edition");
}
