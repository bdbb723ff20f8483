/*
 * Defines the four time-management backends a configuration can use, the internal one with id 0
 * and three external ones with ids 1 to 3, as shared static instances. Flags builds a combined
 * value from a list through the private array constructor, and GetFromInt maps an integer id back
 * to its instance.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Types of time management.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Configuration_Interfaces.html#a284d8fcb2baeb2ef793daaaec02b81c9" />
[SDKEnumClass]
public class TimeManagerType : EnumIntBase
{
    public TimeManagerType(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Returns null for a null list and otherwise hands the converted array to the base class.
    /// </summary>
    public static TimeManagerType Flags([SDKParam(typeof(TimeManagerType[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new TimeManagerType(flags.ToArray<TimeManagerType>());
    }

    private TimeManagerType(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Internal has id 0, so GetFromInt(0) returns Internal rather than throwing; only ids 0 to 3
    /// are accepted, and any other value throws ArgumentOutOfRangeException.
    /// </summary>
    internal static TimeManagerType GetFromInt(int id)
    {
        return id switch
        {
            0 => TimeManagerType.Internal,
            1 => TimeManagerType.MicrosoftOutlook,
            2 => TimeManagerType.TobitDavid,
            3 => TimeManagerType.LotusNotes,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Interne Termin- und Aufgabenverwaltung
    /// </summary>
    public static TimeManagerType Internal { get; } = new (0, "Interne Termin- und Aufgabenverwaltung");

    /// <summary>
    /// Microsoft Outlook
    /// </summary>
    public static TimeManagerType MicrosoftOutlook { get; } = new (1, "Microsoft Outlook");

    /// <summary>
    /// Tobit David
    /// </summary>
    public static TimeManagerType TobitDavid { get; } = new (2, "Tobit David");

    /// <summary>
    /// IBM Lotus Notes
    /// </summary>
    public static TimeManagerType LotusNotes { get; } = new (3, "IBM Lotus Notes");
}
