using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid input form modi.
/// </summary>
[SDKEnumClass]
public class InputFormMode : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid input form modi.
    /// </summary>
    public InputFormMode(int id, string name) : base(id, name) { }

    /// <summary>
    /// Contains valid input form modi.
    /// </summary>
    public static InputFormMode? Flags([SDKParam(typeof(InputFormMode[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception.
        if (flags == null) return null;
        return new InputFormMode(flags.ToArray<InputFormMode>());
    }

    private InputFormMode(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// EditMode takes id 0, so an id left at the int default resolves to edit mode instead of
    /// failing.
    /// </summary>
    private const int EditmodeId = 0x0;
    private const int NewrecordmodeId = 0x1;
    private const int KeepcurrentmodeId = 0x2;
    
    /// <summary>
    /// Maps 0, 1 and 2 to edit, new record and keep current mode; ids from 3 upward and negatives
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    internal static InputFormMode GetFromInt(int id) => id switch
    {
        EditmodeId => EditMode,
        NewrecordmodeId => NewRecordMode,
        KeepcurrentmodeId => KeepCurrentMode,
        _ => throw new ArgumentOutOfRangeException()
    };

    /// <summary>
    /// Gets the <see cref="InputFormMode" /> for edit mode.
    /// </summary>
    public static InputFormMode EditMode { get; } = new(EditmodeId, "Editiermodus");

    /// <summary>
    /// Gets the <see cref="InputFormMode" /> for create mode.
    /// </summary>
    public static InputFormMode NewRecordMode { get; } = new(NewrecordmodeId, "Neuer Datensatz");

    /// <summary>
    /// Gets the <see cref="InputFormMode" /> for keep current mode.
    /// </summary>
    public static InputFormMode KeepCurrentMode { get; } = new(KeepcurrentmodeId, "Aktuellen Modus beibehalten");
}
