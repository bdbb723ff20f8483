/*
 * Defines two action types, automatic with id 0 and manual in the reminder dialog with id 1, as
 * shared static instances. Flags combines instances from a list, and GetFromInt converts an
 * integer id back to an instance.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Available action types.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Task_Interfaces.html#ab7b95f4ea01afbce46cb3e47e7b79c51" />
[SDKEnumClass]
public class TMActionType : EnumIntBase
{
    public TMActionType(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// A null list returns null.
    /// </summary>
    public static TMActionType Flags([SDKParam(typeof(TMActionType[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new TMActionType(flags.ToArray<TMActionType>());
    }

    private TMActionType(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Only 0 and 1 are accepted; GetFromInt(1) returns Manually and anything else throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static TMActionType GetFromInt(int id)
    {
        return id switch
        {
            0 => TMActionType.Automatic,
            1 => TMActionType.Manually,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Automatic
    /// </summary>
    public static TMActionType Automatic { get; } = new (0, "Automatisch");

    /// <summary>
    /// Manually in reminder dialog box
    /// </summary>
    public static TMActionType Manually { get; } = new (1, "Manuell in Erinnerungsdialog");
}
