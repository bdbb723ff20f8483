/*
 * Defines five task-manager views, day, week, month, appointment list and to-do, as shared static
 * instances with consecutive ids 0 to 4 and German display names. Flags creates a combined value
 * from a list of instances through the private array constructor, and GetFromInt resolves an id
 * back to its instance.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Available view types.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Task_Interfaces.html#ab7b95f4ea01afbce46cb3e47e7b79c51" />
[SDKEnumClass]
public class TMViewConstants : EnumIntBase
{
    public TMViewConstants(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// A null list returns null without calling the base constructor.
    /// </summary>
    public static TMViewConstants Flags([SDKParam(typeof(TMViewConstants[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new TMViewConstants(flags.ToArray<TMViewConstants>());
    }

    private TMViewConstants(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Ids map in order, so GetFromInt(3) returns TM_VIEW_APPLIST; negative ids and ids from 5
    /// upward throw ArgumentOutOfRangeException.
    /// </summary>
    internal static TMViewConstants GetFromInt(int id)
    {
        return id switch
        {
            0 => TMViewConstants.TM_VIEW_DAY,
            1 => TMViewConstants.TM_VIEW_WEEK,
            2 => TMViewConstants.TM_VIEW_MONTH,
            3 => TMViewConstants.TM_VIEW_APPLIST,
            4 => TMViewConstants.TM_VIEW_TODO,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Tagesansicht
    /// </summary>
    public static TMViewConstants TM_VIEW_DAY { get; } = new (0, "Tagesansicht");

    /// <summary>
    /// Wochenansicht
    /// </summary>
    public static TMViewConstants TM_VIEW_WEEK { get; } = new (1, "Wochenansicht");

    /// <summary>
    /// Monatlich
    /// </summary>
    public static TMViewConstants TM_VIEW_MONTH { get; } = new (2, "Monatlich");

    /// <summary>
    /// Terminliste
    /// </summary>
    public static TMViewConstants TM_VIEW_APPLIST { get; } = new (3, "Terminliste");

    /// <summary>
    /// Aufgaben
    /// </summary>
    public static TMViewConstants TM_VIEW_TODO { get; } = new (4, "Aufgaben");
}
