using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Identify the different calendar entries are generated and displayed in a calendar sub panel 
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__B_Interfaces.html#ab7b95f4ea01afbce46cb3e47e7b79c51" />
[SDKEnumClass(null, true)]
public class RecurrenceType : EnumIntBase
{
    /// <summary>
    /// The constructor is public, so ids other than the static ones can be created. GetFromInt
    /// returns only the six static instances.
    /// </summary>
    public RecurrenceType(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Combines the listed recurrence types into one value. A null list returns null rather than an
    /// empty combination.
    /// </summary>
    public static RecurrenceType Flags([SDKParam(typeof(RecurrenceType[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new RecurrenceType(flags.ToArray<RecurrenceType>());
    }

    private RecurrenceType(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Accepts only ids 0 to 5 and returns the shared static instance. A negative id or anything
    /// above 5 throws ArgumentOutOfRangeException.
    /// </summary>
    internal static RecurrenceType GetFromInt(int id)
    {
        return id switch
        {
            0 => RecurrenceType.Daily,
            1 => RecurrenceType.Weekly,
            2 => RecurrenceType.Monthly,
            3 => RecurrenceType.MonthlyNth,
            4 => RecurrenceType.Yearly,
            5 => RecurrenceType.YearlyNth,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Tägliche Wiederholung
    /// </summary>
    public static RecurrenceType Daily { get; } = new (0, "Tägliche Wiederholung");

    /// <summary>
    /// Wöchentliche Wiederholung
    /// </summary>
    public static RecurrenceType Weekly { get; } = new (1, "Wöchentliche Wiederholung");

    /// <summary>
    /// Monatliche Wiederholung
    /// </summary>
    public static RecurrenceType Monthly { get; } = new (2, "Monatliche Wiederholung");

    /// <summary>
    /// Monatliche Wiederholung spezieller Art
    /// </summary>
    public static RecurrenceType MonthlyNth { get; } = new (3, "Monatliche Wiederholung spezieller Art");

    /// <summary>
    /// Jährliche Wiederholung
    /// </summary>
    public static RecurrenceType Yearly { get; } = new (4, "Jährliche Wiederholung");

    /// <summary>
    /// Jährliche Wiederholung spezieller Art
    /// </summary>
    public static RecurrenceType YearlyNth { get; } = new (5, "Jährliche Wiederholung spezieller Art");
}
