/*
 * Mirrors System.Data.SqlDbType for scripts as an enum-like class: each lowercase static property
 * holds one shared instance built from an integer id and a display name, and each capitalized
 * property is an obsolete alias that returns that same instance. The two internal methods at the
 * end translate in both directions, FromSqlDbType by switching on the library member and
 * ToSqlDbType by switching on the instance's id. The ids skip 24 and 26 to 28, so no instance
 * exists for them. A new type therefore needs a static property, a case in each switch and, for
 * symmetry, an alias, or one direction of the conversion will throw.
 */
using Calvalor.Scripting.SDKCore;
using System.Data.SqlClient;

namespace calvalor.SDK.ADO.Enums
{
    /// <summary>
    /// Ein Objekt dieser Klasse steht für die Definition eines SQL Datentyps.
    /// Weitere Informationen dazu unter {@link https://learn.microsoft.com/de-de/dotnet/api/system.data.sqldbtype?view=net-9.0-pp}
    /// </summary>
    [SDKEnumClass()]
    public class SqlDbType : EnumIntBase
    {
        /// <summary>
        /// Ein 64-Bit-Ganzzahlwert mit Vorzeichen.
        /// </summary>
        public static SqlDbType bigInt { get; } = new SqlDbType(0, "BigInt");
        /// <summary>
        /// Ein Datenstrom fester Länge binärer Daten
        /// </summary>
        public static SqlDbType binary { get; } = new SqlDbType(1, "Binary");
        /// <summary>
        /// Ein einfacher boolescher Datentyp.
        /// </summary>
        public static SqlDbType bit { get; } = new SqlDbType(2, "Bit");
        /// <summary>
        /// Ein Datenstrom mit fester Länge nicht-Unicode-Zeichen.
        /// </summary>
        public static SqlDbType @char { get; } = new SqlDbType(3, "Char");
        /// <summary>
        /// Ein Datentyp, der für SQL Server-datetime-Typen wie datetime verwendet wird.
        /// Ruft ein Datum-Uhrzeit-Wert nach dem Gregorianischen Kalender ab, der einen Wertebereich von 1/1/1753 12:00:00 AM bis 12/31/9999 11:59:59 PM mit einer Auflösung von 3.33 Tick darstellt. Liegt der Wert außerhalb dieses Bereichs, entspricht der Standardwert 1/1/1753 12:00:00 AM.
        /// </summary>
        public static SqlDbType dateTime { get; } = new SqlDbType(4, "DateTime");
        /// <summary>
        /// Ein numerischer Wert garantierter Genauigkeit mit Vorzeichen.
        /// </summary>
        public static SqlDbType @decimal { get; } = new SqlDbType(5, "Decimal");
        /// <summary>
        /// Ein Gleitkommazahl im Bereich -1.79E+308 bis 1.79E+308
        /// </summary>
        public static SqlDbType @float { get; } = new SqlDbType(6, "Float");
        /// <summary>
        /// Ein Datentyp mit variabler Länge, der bis zu 2.147.483.647 Bytes speichern kann.
        /// </summary>
        public static SqlDbType image { get; } = new SqlDbType(7, "Image");
        /// <summary>
        /// Ein 32-Bit-Ganzzahlwert mit Vorzeichen.
        /// </summary>
        public static SqlDbType @int { get; } = new SqlDbType(8, "Int");
        /// <summary>
        /// Ein Währung Datentyp -922.337.203.685.477,5808 bis 922.337.203.685.477,5807 mit einer Genauigkeit von ein Zehntausendstel einer Währungseinheit.
        /// </summary>
        public static SqlDbType money { get; } = new SqlDbType(9, "Money");
        /// <summary>
        /// Ein Unicode-Datenstrom mit fester Länge.
        /// </summary>
        public static SqlDbType nChar { get; } = new SqlDbType(10, "NChar");
        /// <summary>
        /// Ein Spaltentyp variabler Länge Unicode.
        /// </summary>
        public static SqlDbType nText { get; } = new SqlDbType(11, "NText");
        /// <summary>
        /// Ein Unicode-Datenstrom variabler Länge.
        /// </summary>
        public static SqlDbType nVarChar { get; } = new SqlDbType(12, "NVarChar");
        /// <summary>
        /// Eine Gleitkommazahl im Bereich –3.40E +38 bis 3.40E +38.
        /// </summary>
        public static SqlDbType real { get; } = new SqlDbType(13, "Real");
        /// <summary>
        /// Eine globale eindeutige Kennung (GUID).
        /// </summary>
        public static SqlDbType uniqueidentifier { get; } = new SqlDbType(14, "Uniqueidentifier");
        /// <summary>
        /// Ein Datentyp, der für SQL Server-datetime-Typen wie smalldatetime verwendet wird.
        /// </summary>
        public static SqlDbType smallDateTime { get; } = new SqlDbType(15, "SmallDateTime");
        /// <summary>
        /// Ein 16-Bit-Ganzzahlwert mit Vorzeichen.
        /// </summary>
        public static SqlDbType smallInt { get; } = new SqlDbType(16, "SmallInt");
        /// <summary>
        /// Ein Währung Datentyp -214,748.3648 bis 214,748.3647 mit einer Genauigkeit von ein Zehntausendstel einer Währungseinheit.
        /// </summary>
        public static SqlDbType smallMoney { get; } = new SqlDbType(17, "SmallMoney");
        /// <summary>
        /// Ein nicht-Unicode-Datenstrom variabler Länge.
        /// </summary>
        public static SqlDbType text { get; } = new SqlDbType(18, "Text");
        /// <summary>
        /// Ein Datentyp, wie beim Serverdatentyp timestamp
        /// </summary>
        public static SqlDbType timestamp { get; } = new SqlDbType(19, "Timestamp");
        /// <summary>
        /// Eine 8-Bit-Ganzzahl ohne Vorzeichen.
        /// </summary>
        public static SqlDbType tinyInt { get; } = new SqlDbType(20, "TinyInt");
        /// <summary>
        /// Ein Datenstrom variabler Länge binärer Daten.
        /// </summary>
        public static SqlDbType varBinary { get; } = new SqlDbType(21, "VarBinary");
        /// <summary>
        /// Ein nicht-Unicode-Datenstrom variabler Länge.
        /// </summary>
        public static SqlDbType varChar { get; } = new SqlDbType(22, "VarChar");
        /// <summary>
        /// Ein spezieller Datentyp, der jeder anderen Datentyp akzeptiert.
        /// </summary>
        public static SqlDbType variant { get; } = new SqlDbType(23, "Variant");
        /// <summary>
        /// Ein Datentyp, der für XML-Daten.
        /// </summary>
        public static SqlDbType xml { get; } = new SqlDbType(25, "Xml");
        /// <summary>
        /// Ein bestimmter benutzerdefinierter Typ (Benutzer-definierter Typ, UDT), die Verwendung eines CLR-Typs in .NET Framework-Code definiert ist.
        /// </summary>
        public static SqlDbType udt { get; } = new SqlDbType(29, "Udt");
        /// <summary>
        /// Ein spezieller Datentyp für Datentabellen, die als Datentypen für Funktionsparameter Table verwendet werden können
        /// </summary>
        public static SqlDbType structured { get; } = new SqlDbType(30, "Structured");
        /// <summary>
        /// Ein Datumswert im Bereich von 1.1.0001 bis 31.12.9999.
        /// </summary>
        public static SqlDbType date { get; } = new SqlDbType(31, "Date");
        /// <summary>
        /// Gibt nur ein Zeitwert Ruft die in 24-Stunden-Format
        /// </summary>
        public static SqlDbType time { get; } = new SqlDbType(32, "Time");
        /// <summary>
        /// Ein Datum-Uhrzeit-Wert von 1.1.0001 12:00:00 morgens - 31.12.9999 11:59:59 abends
        /// </summary>
        public static SqlDbType dateTime2 { get; } = new SqlDbType(33, "DateTime2");
        /// <summary>
        /// Ein Datum-Uhrzeit-Wert von 1.1.0001 12:00:00 morgens - 31.12.9999 11:59:59 abends relativ zur Zeitzone
        /// </summary>
        public static SqlDbType dateTimeOffset { get; } = new SqlDbType(34, "DateTimeOffset");

        /// <summary>
        /// Each capitalized alias returns the lowercase instance itself rather than building a new
        /// object, so BigInt and bigInt are the same reference and compare equal however the base
        /// class defines equality. Obsolete is given only a message here, so using an alias
        /// produces a compiler warning, not an error.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link bigInt} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "bigInt")]
        public static SqlDbType BigInt { get => bigInt; }
        /// <summary>
        /// The UseInitValueOf string in every alias repeats the name of its lowercase counterpart
        /// exactly, so renaming a lowercase property means changing this string as well.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link binary} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "binary")]
        public static SqlDbType Binary { get => binary; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link bit} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "bit")]
        public static SqlDbType Bit { get => bit; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link char} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "char")]
        public static SqlDbType Char { get => @char; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link dateTime} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "dateTime")]
        public static SqlDbType DateTime { get => dateTime; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link decimal} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "decimal")]
        public static SqlDbType Decimal { get => @decimal; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link float} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "float")]
        public static SqlDbType Float { get => @float; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link image} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "image")]
        public static SqlDbType Image { get => image; }
        /// <summary>
        /// Like the other aliases, Int has no setter, so scripts can read the instance but never
        /// replace it.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link int} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "int")]
        public static SqlDbType Int { get => @int; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link money} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "money")]
        public static SqlDbType Money { get => money; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link nChar} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "nChar")]
        public static SqlDbType NChar { get => nChar; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link nText} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "nText")]
        public static SqlDbType NText { get => nText; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link nVarChar} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "nVarChar")]
        public static SqlDbType NVarChar { get => nVarChar; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link real} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "real")]
        public static SqlDbType Real { get => real; }
        /// <summary>
        /// The alias keeps the lowercase "identifier" spelling of the display name
        /// "Uniqueidentifier", unlike the library member UniqueIdentifier.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link uniqueidentifier} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "uniqueidentifier")]
        public static SqlDbType Uniqueidentifier { get => uniqueidentifier; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link smallDateTime} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "smallDateTime")]
        public static SqlDbType SmallDateTime { get => smallDateTime; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link smallInt} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "smallInt")]
        public static SqlDbType SmallInt { get => smallInt; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link smallMoney} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "smallMoney")]
        public static SqlDbType SmallMoney { get => smallMoney; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link text} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "text")]
        public static SqlDbType Text { get => text; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link timestamp} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "timestamp")]
        public static SqlDbType Timestamp { get => timestamp; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link tinyInt} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "tinyInt")]
        public static SqlDbType TinyInt { get => tinyInt; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link varBinary} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "varBinary")]
        public static SqlDbType VarBinary { get => varBinary; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link varChar} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "varChar")]
        public static SqlDbType VarChar { get => varChar; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link variant} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "variant")]
        public static SqlDbType Variant { get => variant; }
        /// <summary>
        /// Xml uses id 25, so ids 24 and 26 to 28 fall between this alias and the next without a
        /// matching instance.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link xml} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "xml")]
        public static SqlDbType Xml { get => xml; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link udt} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "udt")]
        public static SqlDbType Udt { get => udt; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link structured} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "structured")]
        public static SqlDbType Structured { get => structured; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link date} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "date")]
        public static SqlDbType Date { get => date; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link time} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "time")]
        public static SqlDbType Time { get => time; }
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link dateTime2} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "dateTime2")]
        public static SqlDbType DateTime2 { get => dateTime2; }
        /// <summary>
        /// The alias list ends here with the same 31 members as the lowercase list, one alias per
        /// instance.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link dateTimeOffset} ersetzt wurde.")]
        [SDKEnumPropertyType(UseInitValueOf = "dateTimeOffset")]
        public static SqlDbType DateTimeOffset { get => dateTimeOffset; }

        /// <summary>
        /// Ein Objekt der Klasse steht für die Definition eines SQL Datentyps
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SqlDbType(int id, string name) : base(id, name)
        {
        }

        [SDKIgnore()]
        internal static SqlDbType FromSqlDbType(System.Data.SqlDbType sqlDbType)
        {
            // One case per instance defined above; a value without a case reaches the default
            // branch instead of producing a fallback type.
            switch (sqlDbType)
            {
                // Returns the static instance, not a new SqlDbType, so repeated calls for BigInt
                // always yield the same object as the bigInt property.
                case System.Data.SqlDbType.BigInt:
                    return bigInt;
                case System.Data.SqlDbType.Binary:
                    return binary;
                case System.Data.SqlDbType.Bit:
                    return bit;
                // The escaped identifiers @char, @decimal, @float and @int name the same
                // properties as the plain words, which are C# keywords and need the @ to be used
                // as names.
                case System.Data.SqlDbType.Char:
                    return @char;
                case System.Data.SqlDbType.DateTime:
                    return dateTime;
                case System.Data.SqlDbType.Decimal:
                    return @decimal;
                case System.Data.SqlDbType.Float:
                    return @float;
                case System.Data.SqlDbType.Image:
                    return image;
                case System.Data.SqlDbType.Int:
                    return @int;
                case System.Data.SqlDbType.Money:
                    return money;
                case System.Data.SqlDbType.NChar:
                    return nChar;
                case System.Data.SqlDbType.NText:
                    return nText;
                case System.Data.SqlDbType.NVarChar:
                    return nVarChar;
                case System.Data.SqlDbType.Real:
                    return real;
                // The library member is spelled UniqueIdentifier while the property is
                // uniqueidentifier; the mapping is by this explicit case, not by matching names,
                // so the spelling difference does no harm.
                case System.Data.SqlDbType.UniqueIdentifier:
                    return uniqueidentifier;
                case System.Data.SqlDbType.SmallDateTime:
                    return smallDateTime;
                case System.Data.SqlDbType.SmallInt:
                    return smallInt;
                case System.Data.SqlDbType.SmallMoney:
                    return smallMoney;
                case System.Data.SqlDbType.Text:
                    return text;
                case System.Data.SqlDbType.Timestamp:
                    return timestamp;
                case System.Data.SqlDbType.TinyInt:
                    return tinyInt;
                case System.Data.SqlDbType.VarBinary:
                    return varBinary;
                case System.Data.SqlDbType.VarChar:
                    return varChar;
                case System.Data.SqlDbType.Variant:
                    return variant;
                // Xml follows Variant here without any case in between, which matches the ids
                // jumping from 23 to 25 in ToSqlDbType.
                case System.Data.SqlDbType.Xml:
                    return xml;
                // Udt, Structured, Date, Time, DateTime2 and DateTimeOffset come after the gap;
                // each maps to the instance whose id sits in the range 29 to 34.
                case System.Data.SqlDbType.Udt:
                    return udt;
                case System.Data.SqlDbType.Structured:
                    return structured;
                case System.Data.SqlDbType.Date:
                    return date;
                case System.Data.SqlDbType.Time:
                    return time;
                case System.Data.SqlDbType.DateTime2:
                    return dateTime2;
                case System.Data.SqlDbType.DateTimeOffset:
                    return dateTimeOffset;
                // Any library value not listed above, for example an integer cast to
                // System.Data.SqlDbType that names no member handled here, lands here.
                default:
                    // The exception carries no parameter name or message, so a caller sees only
                    // the exception type; callers that pass values read from an existing
                    // SqlParameter get one of the handled members as long as the parameter uses a
                    // type listed above.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Converts this instance back to the library enum for use on an SqlParameter or similar
        /// ADO.NET object. For every instance defined above, FromSqlDbType(x.ToSqlDbType()) returns
        /// x again, because both switches pair the same id with the same library member.
        /// </summary>
        [SDKIgnore()]
        internal System.Data.SqlDbType ToSqlDbType()
        {
            // Switches on the numeric id handed to the constructor through the base class, not on
            // the name, so two instances with the same id convert identically even if their names
            // differ.
            switch (id)
            {
                // Example: bigInt was built as new SqlDbType(0, "BigInt"), so its id is 0 and this
                // case returns System.Data.SqlDbType.BigInt.
                case 0:
                    return System.Data.SqlDbType.BigInt;
                case 1:
                    return System.Data.SqlDbType.Binary;
                case 2:
                    return System.Data.SqlDbType.Bit;
                case 3:
                    return System.Data.SqlDbType.Char;
                case 4:
                    return System.Data.SqlDbType.DateTime;
                case 5:
                    return System.Data.SqlDbType.Decimal;
                case 6:
                    return System.Data.SqlDbType.Float;
                case 7:
                    return System.Data.SqlDbType.Image;
                // Example: @int has id 8 and returns System.Data.SqlDbType.Int, the same member
                // that FromSqlDbType maps back to @int.
                case 8:
                    return System.Data.SqlDbType.Int;
                case 9:
                    return System.Data.SqlDbType.Money;
                case 10:
                    return System.Data.SqlDbType.NChar;
                case 11:
                    return System.Data.SqlDbType.NText;
                case 12:
                    return System.Data.SqlDbType.NVarChar;
                case 13:
                    return System.Data.SqlDbType.Real;
                case 14:
                    return System.Data.SqlDbType.UniqueIdentifier;
                case 15:
                    return System.Data.SqlDbType.SmallDateTime;
                case 16:
                    return System.Data.SqlDbType.SmallInt;
                case 17:
                    return System.Data.SqlDbType.SmallMoney;
                case 18:
                    return System.Data.SqlDbType.Text;
                case 19:
                    return System.Data.SqlDbType.Timestamp;
                case 20:
                    return System.Data.SqlDbType.TinyInt;
                case 21:
                    return System.Data.SqlDbType.VarBinary;
                // VarChar with id 22 and Variant with id 23 are the last ids of the contiguous run
                // that starts at 0.
                case 22:
                    return System.Data.SqlDbType.VarChar;
                case 23:
                    return System.Data.SqlDbType.Variant;
                // There is no case for 24, so execution goes from 23 straight to 25; an instance
                // built with id 24 falls through to the default branch.
                case 25:
                    return System.Data.SqlDbType.Xml;
                // Ids 26 to 28 are skipped as well, so this case for 29 follows directly after the
                // one for 25.
                case 29:
                    return System.Data.SqlDbType.Udt;
                case 30:
                    return System.Data.SqlDbType.Structured;
                case 31:
                    return System.Data.SqlDbType.Date;
                case 32:
                    return System.Data.SqlDbType.Time;
                case 33:
                    return System.Data.SqlDbType.DateTime2;
                // Id 34 is the highest id that any instance uses; larger ids have no case.
                case 34:
                    return System.Data.SqlDbType.DateTimeOffset;
                // The constructor is public, so a script can create an instance with any id; for
                // example new SqlDbType(24, "X").ToSqlDbType() or an id of 35 reaches this branch.
                default:
                    // The conversion fails at this point instead of choosing a default type, so a
                    // parameter never silently receives a type that the instance does not name.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
