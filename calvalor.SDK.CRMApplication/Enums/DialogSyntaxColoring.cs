using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid syntax coloring types for <see cref="DialogForm"/>.
/// </summary>
[SDKEnumClass]
public class DialogSyntaxColoring : EnumStringBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid syntax coloring types for <see cref="DialogForm"/>.
    /// </summary>
    public DialogSyntaxColoring(string key, string name) : base(key, name) { }

    /// <summary>
    /// The empty key selects None. Keys must equal those of the properties below. Matching is exact
    /// and case-sensitive, so "SQL" throws, and a null key matches no case and throws
    /// ArgumentOutOfRangeException as well.
    /// </summary>
    internal static DialogSyntaxColoring GetFromKey(string key) => key switch
    {
        "" => None,
        "sql" => Sql,
        "script" => Script,
        _ => throw new ArgumentOutOfRangeException()
    };

    #endregion Instance and Constructors

    /// <summary>
    /// Gets the <see cref="DialogSyntaxColoring" /> for plain text.
    /// </summary>
    public static DialogSyntaxColoring None { get; } = new(string.Empty, "Kein Syntax Coloring");

    /// <summary>
    /// Gets the <see cref="DialogSyntaxColoring" /> for Sql.
    /// </summary>
    public static DialogSyntaxColoring Sql { get; } = new("sql", "Sql Syntax Coloring");
    
    /// <summary>
    /// Gets the <see cref="DialogSyntaxColoring" /> for scripts.
    /// </summary>
    public static DialogSyntaxColoring Script { get; } = new("script", "Skript Syntax Coloring");
}
