using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid types for physical field types.
/// </summary>
[SDKEnumClass]
public class FldTypePhys : EnumIntBase
{
    #region Instance and Constructors

    /// <summary>
    /// Contains valid types for physical field types.
    /// </summary>
    public FldTypePhys(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid types for physical field types.
    /// </summary>
    public static FldTypePhys? Flags([SDKParam(typeof(FldTypePhys[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception; any other list is converted to an
        // array of FldTypePhys and handed to the multi-value base constructor.
        if (flags == null) return null;
        return new FldTypePhys(flags.ToArray<FldTypePhys>());
    }
        
    /// <summary>
    /// Private so that multi-value instances are only built through Flags.
    /// </summary>
    private FldTypePhys(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// Ids run 0 to 12 without gaps, then 15, 16, 18 and 19; 13, 14 and 17 have no constant. Each
    /// constant feeds both GetFromInt and the matching property, so GetFromInt(n) returns the
    /// instance whose id is n.
    /// </summary>
    private const int FldtypephysunknownId = 0;
    private const int FldtypephysbooleanId = 1;
    private const int FldtypephysintegershortId = 2;
    private const int FldtypephysintegerlongId = 3;
    private const int FldtypephysrationalnumberId = 4;
    private const int FldtypephysnumericId = 5;
    private const int FldtypephysdatetimeId = 6;
    private const int FldtypephyscharacterId = 7;
    private const int FldtypephysbytesId = 8;
    private const int FldtypephysbinarylongId = 9;
    private const int FldtypephyscharacterlongId = 10;
    private const int FldtypephysblobId = 11;
    private const int FldtypephysclobId = 12;
    /// <summary>
    /// The unsigned variants resume at 15 after a gap; ids 13 and 14 throw.
    /// </summary>
    private const int FldtypephysintegershortunsignedId = 15;
    private const int FldtypephysintegerlongunsignedId = 16;
    /// <summary>
    /// Id 17 is skipped before the 64-bit types, so it throws in GetFromInt.
    /// </summary>
    private const int Fldtypephysinteger64bitId = 18;
    private const int Fldtypephysinteger64bitunsignedId = 19;
    
    /// <summary>
    /// Converts a stored physical type id to its shared instance. Id 0 returns Unkown instead of
    /// failing; 13, 14, 17, negatives and anything above 19 throw ArgumentOutOfRangeException.
    /// These ids differ from FldType's for the same names, e.g. Character is 7 here.
    /// </summary>
    internal static FldTypePhys GetFromInt(int id) => id switch
    {
        FldtypephysunknownId => Unkown,
        FldtypephysbooleanId => Boolean,
        FldtypephysintegershortId => IntegerShort,
        FldtypephysintegerlongId => IntegerLong,
        FldtypephysrationalnumberId => RationalNumber,
        FldtypephysnumericId => Numeric,
        FldtypephysdatetimeId => DateTime,
        FldtypephyscharacterId => Character,
        FldtypephysbytesId => Bytes,
        FldtypephysbinarylongId => BinaryLong,
        FldtypephyscharacterlongId => CharacterLong,
        FldtypephysblobId => Blob,
        FldtypephysclobId => Clob,
        FldtypephysintegershortunsignedId => IntegerShortUnsigned,
        FldtypephysintegerlongunsignedId => IntegerLongUnsigned,
        Fldtypephysinteger64bitId => Integer64Bit,
        Fldtypephysinteger64bitunsignedId => Integer64BitUnsigned,
        _ => throw new ArgumentOutOfRangeException()
    };
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for unknown fields.
    /// </summary>
    public static FldTypePhys Unkown { get; } = new(FldtypephysunknownId, "Unbekannt");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for boolean fields.
    /// </summary>
    public static FldTypePhys Boolean { get; } = new(FldtypephysbooleanId, "Logisch");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for short integer fields.
    /// </summary>
    public static FldTypePhys IntegerShort { get; } = new(FldtypephysintegershortId, "Ganzzahl kurz");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for long integer fields.
    /// </summary>
    public static FldTypePhys IntegerLong { get; } = new(FldtypephysintegerlongId, "Ganzzahl lang");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for rational number fields.
    /// </summary>
    public static FldTypePhys RationalNumber { get; } = new(FldtypephysrationalnumberId, "Rationale Zahl");

    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for numeric fields.
    /// </summary>
    public static FldTypePhys Numeric { get; } = new(FldtypephysnumericId, "Numerisch");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for date/time fields.
    /// </summary>
    public static FldTypePhys DateTime { get; } = new(FldtypephysdatetimeId, "Datum mit Zeit");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for character fields.
    /// </summary>
    public static FldTypePhys Character { get; } = new(FldtypephyscharacterId, "Zeichen");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for binary fields.
    /// </summary>
    public static FldTypePhys Bytes { get; } = new(FldtypephysbytesId, "Bytes");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for long binary fields.
    /// </summary>
    public static FldTypePhys BinaryLong { get; } = new(FldtypephysbinarylongId, "Binär lang");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for long character fields.
    /// </summary>
    public static FldTypePhys CharacterLong { get; } = new(FldtypephyscharacterlongId, "Zeichen lang");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for long binary fields.
    /// </summary>
    public static FldTypePhys Blob { get; } = new(FldtypephysblobId, "BLOB");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for character object type fields.
    /// </summary>
    public static FldTypePhys Clob { get; } = new(FldtypephysclobId, "CLOB");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for unsigned short integer fields.
    /// </summary>
    public static FldTypePhys IntegerShortUnsigned { get; } = new(FldtypephysintegershortunsignedId, "Ganzzahl kurz (ohne Vorzeichen)");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for unsigned long integer fields.
    /// </summary>
    public static FldTypePhys IntegerLongUnsigned { get; } = new(FldtypephysintegerlongunsignedId, "Ganzzahl lang (ohne Vorzeichen)");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for 64-bit integer fields.
    /// </summary>
    public static FldTypePhys Integer64Bit { get; } = new(Fldtypephysinteger64bitId, "Ganzzahl 64-Bit");
    
    /// <summary>
    /// Gets the <see cref="FldTypePhys"/> for unsigned 64-bit integer fields.
    /// </summary>
    public static FldTypePhys Integer64BitUnsigned { get; } = new(Fldtypephysinteger64bitunsignedId, "Ganzzahl 64-Bit (ohne Vorzeichen)");
}
