using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid icon types for <see cref="DialogForm.CrmMessage.Show"/> and <see cref="System.Windows.Forms.MessageBox.Show()"/>.
/// </summary>
[SDKEnumClass]
public class MsgBoxIcon : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid icon types for <see cref="DialogForm.CrmMessage.Show"/> and <see cref="System.Windows.Forms.MessageBox.Show()"/>.
    /// </summary>
    public MsgBoxIcon(int id, string name) : base(id, name) { }
        
    /// <summary>
    /// Contains valid icon types for <see cref="DialogForm.CrmMessage.Show"/> and <see cref="System.Windows.Forms.MessageBox.Show()"/>.
    /// </summary>
    public static MsgBoxIcon? Flags([SDKParam(typeof(MsgBoxIcon[]), IsParam = true)] IList flags)
    {
        if (flags == null) return null;
        return new MsgBoxIcon(flags.ToArray<MsgBoxIcon>());
    }
        
    private MsgBoxIcon(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// 0 equals MessageBoxIcon.None in Windows Forms, so no icon maps to None rather than throwing.
    /// </summary>
    private const int NoneInt = 0;
    /// <summary>
    /// Critical uses the Windows Forms Error value, 16. These are computed properties, so
    /// GetFromInt repeats their values as literals.
    /// </summary>
    private static int CriticalInt => (int)System.Windows.Forms.MessageBoxIcon.Error; 
    private static int QuestionInt => (int)System.Windows.Forms.MessageBoxIcon.Question; 
    private static int ExclamationInt => (int)System.Windows.Forms.MessageBoxIcon.Exclamation;
    private static int InformationInt => (int)System.Windows.Forms.MessageBoxIcon.Information;

    /// <summary>
    /// The literals must stay equal to the Windows Forms MessageBoxIcon values: 16 Error, 32
    /// Question, 48 Exclamation, 64 Information. The values are multiples of 16, and any other
    /// value, such as 8, throws ArgumentOutOfRangeException.
    /// </summary>
    internal static MsgBoxIcon GetFromInt(int id) => id switch
    {
        NoneInt => None,
        16 => Critical,
        32 => Question,
        48 => Exclamation,
        64 => Information,
        _ => throw new ArgumentOutOfRangeException()
    };
    

    /// <summary>
    /// Gets the <see cref="MsgBoxIcon"/> that no icon is returned.
    /// </summary>
    public static MsgBoxIcon None { get; } = new(NoneInt, string.Empty);
    
    /// <summary>
    /// Gets the <see cref="MsgBoxIcon"/> for use with critical messages.
    /// </summary>
    public static MsgBoxIcon Critical { get; } = new(CriticalInt, "Kritisch");

    /// <summary>
    /// Gets the <see cref="MsgBoxIcon"/> for use with 'OK or Cancel' messages.
    /// </summary>
    public static MsgBoxIcon Question { get; } = new(QuestionInt, "Frage");

    /// <summary>
    /// Gets the <see cref="MsgBoxIcon"/> for use with warning messages.
    /// </summary>
    public static MsgBoxIcon Exclamation { get; } = new(ExclamationInt, "Warnung");

    /// <summary>
    /// Gets the <see cref="MsgBoxIcon"/> for use with informational messages.
    /// </summary>
    public static MsgBoxIcon Information { get; } = new(InformationInt, "Information");
}
