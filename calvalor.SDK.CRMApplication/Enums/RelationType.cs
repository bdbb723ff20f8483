/*
 * Defines the three relation kinds, one-to-one, one-to-many and many-to-many, as shared static
 * instances keyed by the integer ids 1 to 3. Flags combines instances from a list through the
 * private array constructor, and GetFromInt maps an id back to its instance.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Identify the type of the relation.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__B_Interfaces.html#ab7b95f4ea01afbce46cb3e47e7b79c51" />
[SDKEnumClass]
public class RelationType : EnumIntBase
{
    public RelationType(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// A null list yields null instead of an instance.
    /// </summary>
    public static RelationType Flags([SDKParam(typeof(RelationType[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new RelationType(flags.ToArray<RelationType>());
    }

    private RelationType(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// GetFromInt(2) returns OneToMany; 0 or any id above 3 throws ArgumentOutOfRangeException.
    /// </summary>
    internal static RelationType GetFromInt(int id)
    {
        return id switch
        {
            1 => RelationType.OneToOne,
            2 => RelationType.OneToMany,
            3 => RelationType.ManyToMany,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// 1:1 Relation
    /// </summary>
    public static RelationType OneToOne { get; } = new (1, "1:1 Relation");

    /// <summary>
    /// 1:N Relation
    /// </summary>
    public static RelationType OneToMany { get; } = new (2, "1:N Relation");

    /// <summary>
    /// N:M Relation
    /// </summary>
    public static RelationType ManyToMany { get; } = new (3, "N:M Relation");
}
