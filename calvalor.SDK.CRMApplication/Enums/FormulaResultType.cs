using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Represents a valid type for formula result types.
/// </summary>
[SDKEnumClass(null, true)]
public class FormulaResultType : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Represents a valid type for formula result types.
    /// </summary>
    public FormulaResultType(int id, string name) : base(id, name) { }

    /// <summary>
    /// Represents a valid type for formula result types.
    /// </summary>
    public static FormulaResultType? Flags([SDKParam(typeof(FormulaResultType[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception; any other list is converted to an
        // array of this type.
        if (flags == null) return null;
        return new FormulaResultType(flags.ToArray<FormulaResultType>());
    }

    private FormulaResultType(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// Each id is a single high bit, from 0x10000000 at bit 28 down to 0x02000000 at bit 25, so the
    /// four never overlap; Text and Numeric together would be 0x18000000.
    /// </summary>
    private const int ResulttypetextId = 0x10000000;
    private const int ResulttypenumericId = 0x08000000;
    private const int ResulttypedateId = 0x04000000;
    private const int ResulttypebooleanId = 0x02000000;

    /// <summary>
    /// Accepts exactly one of the four bit values; a combined value such as 0x18000000, or 0,
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    internal static FormulaResultType GetFromInt(int id) => id switch
    {
        ResulttypetextId => Text,
        ResulttypenumericId => Numeric,
        ResulttypedateId => Date,
        ResulttypebooleanId => Boolean,
        _ => throw new ArgumentOutOfRangeException()
    };
    
    /// <summary>
    /// Gets the <see cref="FormulaResultType"/> for text fields.
    /// </summary>
    public static FormulaResultType Text { get; } = new(ResulttypetextId, "Text");
    
    /// <summary>
    /// Gets the <see cref="FormulaResultType"/> for numeric fields.
    /// </summary>
    public static FormulaResultType Numeric { get; } = new(ResulttypenumericId, "Numerisch");
    
    /// <summary>
    /// Gets the <see cref="FormulaResultType"/> for date/time fields.
    /// </summary>
    public static FormulaResultType Date { get; } = new(ResulttypedateId, "Datum");
    
    /// <summary>
    /// Gets the <see cref="FormulaResultType"/> for boolean fields.
    /// </summary>
    public static FormulaResultType Boolean { get; } = new(ResulttypebooleanId, "Boolean");
}
