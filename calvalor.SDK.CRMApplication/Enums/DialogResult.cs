using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid result types for <see cref="DialogForm.Show"/>.
/// </summary>
[SDKEnumClass]
public class DialogResult : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid result types for <see cref="DialogForm.Show"/>.
    /// </summary>
    public DialogResult(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid result types for <see cref="DialogForm.Show"/>.
    /// </summary>
    public static DialogResult? Flags([SDKParam(typeof(DialogResult[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception; any other list is converted to an
        // array of this type and passed to the multi-value base constructor.
        if (flags == null) return null;
        return new DialogResult(flags.ToArray<DialogResult>());
    }
        
    /// <summary>
    /// Private so that multi-value instances are only created through Flags.
    /// </summary>
    private DialogResult(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// 0 equals the Windows Forms DialogResult.None value, so an unset result maps to None rather
    /// than throwing.
    /// </summary>
    private const int NoneInt = 0;
    /// <summary>
    /// Ids reuse the Windows Forms DialogResult values so a form's result converts by cast: OK 1,
    /// Cancel 2, Abort 3, Retry 4, Ignore 5, Yes 6, No 7.
    /// </summary>
    private const int OkInt = (int)System.Windows.Forms.DialogResult.OK; 
    private const int CancelInt = (int)System.Windows.Forms.DialogResult.Cancel;
    private const int AbortInt = (int)System.Windows.Forms.DialogResult.Abort;
    private const int RetryInt = (int)System.Windows.Forms.DialogResult.Retry;
    private const int IgnoreInt = (int)System.Windows.Forms.DialogResult.Ignore;
    private const int YesInt = (int)System.Windows.Forms.DialogResult.Yes;
    private const int NoInt = (int)System.Windows.Forms.DialogResult.No;

    /// <summary>
    /// Converts a Windows Forms result code to the shared instance; values outside 0 to 7 throw
    /// ArgumentOutOfRangeException. Cancel and Abort share the display name, so only the id tells
    /// them apart.
    /// </summary>
    internal static DialogResult GetFromInt(int id) => id switch
    {
        NoneInt => None,
        OkInt => Ok,
        CancelInt => Cancel,
        AbortInt => Abort,
        RetryInt => Retry,
        IgnoreInt => Ignore,
        YesInt => Yes,
        NoInt => No,
        _ => throw new ArgumentOutOfRangeException()
    };

    /// <summary>
    /// Gets the <see cref="DialogResult" /> that nothing is returned from the <see cref="DialogForm" />.
    /// </summary>
    public static DialogResult None { get; } = new(NoneInt, string.Empty);
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the OK button was pressed.
    /// </summary>
    public static DialogResult Ok { get; } = new(OkInt, "Ok" );
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the Cancel button was pressed.
    /// </summary>
    public static DialogResult Cancel { get; } = new(CancelInt, "Abbrechen");
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the Abort button was pressed.
    /// </summary>
    public static DialogResult Abort { get; } = new(AbortInt, "Abbrechen");
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the Retry button was pressed.
    /// </summary>
    public static DialogResult Retry { get; } = new(RetryInt, "Wiederholen");
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the Ignore button was pressed.
    /// </summary>
    public static DialogResult Ignore { get; } = new(IgnoreInt, "Ignorieren");
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the Yes button was pressed.
    /// </summary>
    public static DialogResult Yes { get; } = new(YesInt, "Ja");
    
    /// <summary>
    /// Gets the <see cref="DialogResult" /> that the No button was pressed.
    /// </summary>
    public static DialogResult No { get; } = new(NoInt, "Nein");
}
