using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid types MessageBox buttons for <see cref="System.Windows.Forms.MessageBox.Show()"/>.
/// </summary>
[SDKEnumClass]
public class MsgBoxButton : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid types MessageBox buttons for <see cref="System.Windows.Forms.MessageBox.Show()"/>.
    /// </summary>
    public MsgBoxButton(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid types MessageBox buttons for <see cref="System.Windows.Forms.MessageBox.Show()"/>.
    /// </summary>
    public static MsgBoxButton? Flags([SDKParam(typeof(MsgBoxButton[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception.
        if (flags == null) return null;
        return new MsgBoxButton(flags.ToArray<MsgBoxButton>());
    }
        
    private MsgBoxButton(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// These are computed properties, not constants, so the switch in GetFromInt cannot use them as
    /// case labels and repeats their values as literals.
    /// </summary>
    private static int OkOnlyInt => (int)System.Windows.Forms.MessageBoxButtons.OK; 
    private static int OkCancelInt => (int)System.Windows.Forms.MessageBoxButtons.OKCancel; 
    private static int AbortRetryIgnoreInt => (int)System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore;
    private static int YesNoCancelInt => (int)System.Windows.Forms.MessageBoxButtons.YesNoCancel;
    private static int YesNoInt => (int)System.Windows.Forms.MessageBoxButtons.YesNo;
    private static int RetryCancelInt => (int)System.Windows.Forms.MessageBoxButtons.RetryCancel;

    /// <summary>
    /// The literals must equal the Windows Forms MessageBoxButtons values behind the properties
    /// above: 0 OK, 1 OKCancel, 2 AbortRetryIgnore, 3 YesNoCancel, 4 YesNo, 5 RetryCancel. Any
    /// other id throws ArgumentOutOfRangeException. Renumbering one side only would make GetFromInt
    /// return a different button set.
    /// </summary>
    internal static MsgBoxButton GetFromInt(int id) => id switch
    {
        0 => OkOnly,
        1 => OkCancel,
        2 => AbortRetryIgnore,
        3 => YesNoCancel,
        4 => YesNo,
        5 => RetryCancel,
        _ => throw new ArgumentOutOfRangeException()
    };
    

    /// <summary>
    /// Gets the <see cref="MsgBoxButton" /> to show an OK button.
    /// </summary>
    public static MsgBoxButton OkOnly { get; } = new(OkOnlyInt, "Ok");

    /// <summary>
    /// Gets the <see cref="MsgBoxButton" /> to show OK and Cancel buttons.
    /// </summary>
    public static MsgBoxButton OkCancel { get; } = new(OkCancelInt, "Ok & Abbrechen");

    /// <summary>
    /// Gets the <see cref="MsgBoxButton" /> to show Abort, Retry, and Ignore buttons.
    /// </summary>
    public static MsgBoxButton AbortRetryIgnore { get; } = new(AbortRetryIgnoreInt, "Abbrechen,Wiederholen & Ignorieren");

    /// <summary>
    /// Gets the <see cref="MsgBoxButton" /> to show Yes, No, and Cancel buttons.
    /// </summary>
    public static MsgBoxButton YesNoCancel { get; } = new(YesNoCancelInt, "Ja,Nein & Abbrechen");

    /// <summary>
    /// Gets the <see cref="MsgBoxButton" /> to show Yes and No buttons.
    /// </summary>
    public static MsgBoxButton YesNo { get; } = new(YesNoInt, "Ja & Nein");

    /// <summary>
    /// Gets the <see cref="MsgBoxButton" /> to show Retry and Cancel buttons.
    /// </summary>
    public static MsgBoxButton RetryCancel { get; } = new(RetryCancelInt, "Wiederholen & Abbrechen");
}
