using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Der Typ des Teilnehmers ces Termins im Zeitmanager
/// </summary>
[SDKEnumClass]
public class AttendeeType : EnumIntBase
{
    /// <summary>
    /// Unbekannter oder nicht zuordenbarer Typ
    /// </summary>
    public static AttendeeType Unkown { get; } = new AttendeeType(-1, "Unbekannter Typ");

    ///<summary>
    /// Benutzer
    ///</summary>
    public static AttendeeType User { get; } = new AttendeeType(0, "Benutzer");

    /// <summary>
    /// Gruppe
    /// </summary>
    public static AttendeeType Group { get; } = new AttendeeType(1, "Gruppe");

    /// <summary>
    /// Ressource
    /// </summary>
    public static AttendeeType Resource { get; } = new AttendeeType(2, "Ressource");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public AttendeeType(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static AttendeeType Flags([SDKParam(typeof(AttendeeType[]), IsParam = true)] IList flags)
    {
        // A null list returns null rather than throwing, so a script that passes nothing gets null
        // back.
        if (flags is null)
        {
            return null;
        }

        return new AttendeeType(flags.ToArray<AttendeeType>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private AttendeeType(EnumIntBase[] flags) : base(flags)
    {}

    /// <summary>
    /// Maps a raw id from the CRM back to the shared static instance. -1 stands for Unkown here,
    /// not 0. Any id outside -1 to 2 throws ArgumentOutOfRangeException, so a new attendee kind
    /// needs its own case.
    /// </summary>
    internal static AttendeeType GetFromInt(int id)
    {
        return id switch
        {
            -1 => Unkown,
            0 => User,
            1 => Group,
            2 => Resource,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
