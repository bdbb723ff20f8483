using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid input variable types for <see cref="DialogForm"/>.
/// </summary>
[SDKEnumClass]
public class DialogFormVarType : EnumStringBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid input variable types for <see cref="DialogForm"/>.
    /// </summary>
    public DialogFormVarType(string key, string name) : base(key, name) { }

    /// <summary>
    /// Maps a stored one-letter key back to its shared instance; keys must equal those passed to
    /// the properties below. Matching is exact and case-sensitive, so "c" throws, and a null key
    /// matches no case and also throws ArgumentOutOfRangeException. Keys do not follow the property
    /// initials, e.g. "L" is Boolean and "M" is Note.
    /// </summary>
    internal static DialogFormVarType GetFromKey(string key) => key switch
    {
        "C" => Character,
        "N" => Numeric,
        "D" => Date,
        "T" => DateTime,
        "L" => Boolean,
        "M" => Note,
        _ => throw new ArgumentOutOfRangeException()
    };

    #endregion Instance and Constructors

    /// <summary>
    /// Gets the <see cref="DialogFormVarType" /> for text fields.
    /// </summary>
    public static DialogFormVarType Character { get; } = new("C", "Zeichenfeld");

    /// <summary>
    /// Gets the <see cref="DialogFormVarType" /> for numeric fields.
    /// </summary>
    public static DialogFormVarType Numeric { get; } = new("N", "Numerisch");

    /// <summary>
    /// Gets the <see cref="DialogFormVarType" /> for date fields.
    /// </summary>
    public static DialogFormVarType Date { get; } = new("D", "Datum");

    /// <summary>
    /// Gets the <see cref="DialogFormVarType" /> for date/time fields.
    /// </summary>
    public static DialogFormVarType DateTime { get; } = new("T", "Datum+Zeit");

    /// <summary>
    /// Gets the <see cref="DialogFormVarType" /> for boolean fields.
    /// </summary>
    public static DialogFormVarType Boolean { get; } = new("L", "Checkbox");

    /// <summary>
    /// Gets the <see cref="DialogFormVarType" /> for note fields.
    /// </summary>
    public static DialogFormVarType Note { get; } = new("M", "Bemerkungsfeld");
}
