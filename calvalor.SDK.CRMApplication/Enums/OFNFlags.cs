using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Flags for options for file selection dialog box.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_AppServer_Interfaces.html#a73b04ec95b572bed528ac437babf8fb9" />
[SDKEnumClass(null, true)]
public class OFNFlags : EnumIntBase
{
    /// <summary>
    /// Each flag id is one distinct bit (2, 4, 0x200, 0x1000, 0x2000, 0x8000), so any set of flags
    /// sums to a unique value. A new flag needs an unused bit to keep that true.
    /// </summary>
    public OFNFlags(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Combines the listed flags into one value. A null list returns null, not None.
    /// </summary>
    public static OFNFlags Flags([SDKParam(typeof(OFNFlags[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new OFNFlags(flags.ToArray<OFNFlags>());
    }

    /// <summary>
    /// Private, so a combined value is only built through Flags.
    /// </summary>
    private OFNFlags(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Accepts None or a single flag only. A combined value such as 6 (OFN_OVERWRITEPROMPT plus
    /// OFN_HIDEREADONLY) matches no case and throws ArgumentOutOfRangeException.
    /// </summary>
    internal static OFNFlags GetFromInt(int id)
    {
        return id switch
        {
            0 => OFNFlags.None,
            2 => OFNFlags.OFN_OVERWRITEPROMPT,
            4 => OFNFlags.OFN_HIDEREADONLY,
            0x00000200 => OFNFlags.OFN_ALLOWMULTISELECT,
            0x00001000 => OFNFlags.OFN_FILEMUSTEXIST,
            0x00002000 => OFNFlags.OFN_CREATEPROMPT,
            0x00008000 => OFNFlags.OFN_NOREADONLYRETURN,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// None
    /// </summary>
    public static OFNFlags None { get; } = new (0, string.Empty);

    /// <summary>
    /// Prompt the user if the filename entered already exists.
    /// </summary>
    public static OFNFlags OFN_OVERWRITEPROMPT { get; } = new (2, "OFN_OVERWRITEPROMPT");

    /// <summary>
    /// Hide the read only checkbox.
    /// </summary>
    public static OFNFlags OFN_HIDEREADONLY { get; } = new (4, "OFN_HIDEREADONLY");

    /// <summary>
    /// Make the file name box accept several file names. The file selection dialog uses blanks as file separation characters.
    /// </summary>
    public static OFNFlags OFN_ALLOWMULTISELECT { get; } = new (0x00000200, "OFN_ALLOWMULTISELECT");

    /// <summary>
    /// **File save** - If the user enters an invalid file name, then display a warning and let the user respond again.  
    /// En **file open** - If the user keys in a file name that doesn't exist, then display a warning message.
    /// </summary>
    public static OFNFlags OFN_FILEMUSTEXIST { get; } = new (0x00001000, "OFN_FILEMUSTEXIST");

    /// <summary>
    /// Prompt the user if it does not exist. This only applies to the file save dialog.
    /// </summary>
    public static OFNFlags OFN_CREATEPROMPT { get; } = new (0x00002000, "OFN_CREATEPROMPT");

    /// <summary>
    /// Return an empty string at readonly check box marked. The dialog returns true and the selected file, but the read only status does not convene.
    /// </summary>
    public static OFNFlags OFN_NOREADONLYRETURN { get; } = new (0x00008000, "OFN_NOREADONLYRETURN");
}
