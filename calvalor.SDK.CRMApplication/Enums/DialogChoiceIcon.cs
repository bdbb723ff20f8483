using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Symbole für die Auswahlbox
/// </summary>
[SDKEnumClass]
public class DialogChoiceIcon : EnumIntBase
{
    /// <summary>
    /// Kein Symbol
    /// </summary>
    public static DialogChoiceIcon None { get; } = new DialogChoiceIcon(0, "");

    /// <summary>
    /// Informationssymbol
    /// </summary>
    public static DialogChoiceIcon Information { get; } = new DialogChoiceIcon(1, "Information");

    /// <summary>
    /// Warnungssymbol
    /// </summary>
    public static DialogChoiceIcon Warning { get; } = new DialogChoiceIcon(2, "Warnung");

    /// <summary>
    /// Fehlersymbol
    /// </summary>
    public static DialogChoiceIcon Error { get; } = new DialogChoiceIcon(3, "Fehler");

    /// <summary>
    /// Shildsymbol
    /// </summary>
    public static DialogChoiceIcon Shield { get; } = new DialogChoiceIcon(4, "Shild");

    /// <summary>
    /// Fragezeichensymbol
    /// </summary>
    public static DialogChoiceIcon Question { get; } = new DialogChoiceIcon(5, "Frage");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public DialogChoiceIcon(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static DialogChoiceIcon Flags([SDKParam(typeof(DialogChoiceIcon[]), IsParam = true)] IList flags)
    {
        // A null list yields null and no combined value is created.
        if (flags is null)
        {
            return null;
        }

        return new DialogChoiceIcon(flags.ToArray<DialogChoiceIcon>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private DialogChoiceIcon(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Ids run without gaps from 0 to 5. None, id 0, carries an empty display name, so its name
    /// cannot be used as a visible label. Ids outside 0 to 5 throw ArgumentOutOfRangeException.
    /// </summary>
    internal static DialogChoiceIcon GetFromInt(int id)
    {
        return id switch
        {
            0 => None,
            1 => Information,
            2 => Warning,
            3 => Error,
            4 => Shield,
            5 => Question,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
