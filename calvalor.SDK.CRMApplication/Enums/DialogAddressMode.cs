using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Anzeigemodus des Adressvervollständigungsdialogs
/// </summary>
[SDKEnumClass]
[CRM12Version(0, true)]
public class DialogAddressMode : EnumIntBase
{
    /// <summary>
    /// Dialog immer anzeigen
    /// </summary>
    public static DialogAddressMode ShowAlways { get; } = new DialogAddressMode(0, "Dialog immer anzeigen");

    /// <summary>
    /// Dialog nur anzeigen wenn Adresse unvollständig oder mehrdeutig
    /// </summary>
    public static DialogAddressMode ShowIfIncompleteOrMultiple { get; } = new DialogAddressMode(1, "Dialog nur anzeigen bei unvollständiger oder mehrdeutiger Adresse");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public DialogAddressMode(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static DialogAddressMode Flags([SDKParam(typeof(DialogAddressMode[]), IsParam = true)] IList flags)
    {
        // A null list yields null and no combined value is created.
        if (flags is null)
        {
            return null;
        }

        return new DialogAddressMode(flags.ToArray<DialogAddressMode>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private DialogAddressMode(EnumIntBase[] flags) : base(flags)
    {}

    /// <summary>
    /// Only the two display modes 0 and 1 are known. Any other id throws
    /// ArgumentOutOfRangeException instead of falling back to always showing the dialog.
    /// </summary>
    internal static DialogAddressMode GetFromInt(int id)
    {
        return id switch
        {
            0 => ShowAlways,
            1 => ShowIfIncompleteOrMultiple,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
