using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Fixtermindefinition im Zeitmanager
/// </summary>
[SDKEnumClass(IsBitfield = true)]
public class DayOfWeekMask : EnumIntBase
{
    /// <summary>
    /// Sonntag
    /// </summary>
    public static DayOfWeekMask Sunday { get; } = new DayOfWeekMask(1, "Sonntag");

    /// <summary>
    /// Montag
    /// </summary>
    public static DayOfWeekMask Monday { get; } = new DayOfWeekMask(2, "Montag");

    /// <summary>
    /// Dienstag
    /// </summary>
    public static DayOfWeekMask Tuesday { get; } = new DayOfWeekMask(4, "Dienstag");

    /// <summary>
    /// Mittwoch
    /// </summary>
    public static DayOfWeekMask Wednesday { get; } = new DayOfWeekMask(8, "Mittwoch");

    /// <summary>
    /// Donnerstag
    /// </summary>
    public static DayOfWeekMask Thursday { get; } = new DayOfWeekMask(16, "Donnerstag");

    /// <summary>
    /// Freitag
    /// </summary>
    public static DayOfWeekMask Friday { get; } = new DayOfWeekMask(32, "Freitag");

    /// <summary>
    /// Samstag
    /// </summary>
    public static DayOfWeekMask Saturday { get; } = new DayOfWeekMask(64,"Samstag");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public DayOfWeekMask(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static DayOfWeekMask Flags([SDKParam(typeof(DayOfWeekMask[]), IsParam = true)] IList flags)
    {
        // Each day is a distinct power of two from Sunday = 1 to Saturday = 64, which is why the
        // class is marked as a bitfield. Monday and Friday together form the mask 2 + 32 = 34. A
        // null list yields null.
        if (flags is null)
        {
            return null;
        }

        return new DayOfWeekMask(flags.ToArray<DayOfWeekMask>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private DayOfWeekMask(EnumIntBase[] flags) : base(flags)
    {}

    /// <summary>
    /// A single day returns its shared static instance; a mask of several days from 1 to 127
    /// returns their combination. 0 for no day, or any other id, throws ArgumentOutOfRangeException.
    /// </summary>
    internal static DayOfWeekMask GetFromInt(int id)
    {
        if (id is < 1 or > 127)
        {
            throw new System.ArgumentOutOfRangeException();
        }

        var days = new[] { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }.Where(day => (id & day.id) != 0).ToArray();
        return days.Length == 1 ? days[0] : new DayOfWeekMask(days);
    }
}
