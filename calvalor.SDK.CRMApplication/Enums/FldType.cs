using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid flags for <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/>.
/// </summary>
[SDKEnumClass]
public class FldType : EnumIntBase
{
    #region Instance and Constructors
    
    /// <summary>
    /// Contains valid flags for <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/>.
    /// </summary>
    public FldType(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid flags for <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/>.
    /// </summary>
    public static FldType? Flags([SDKParam(typeof(FldType[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception; any other list is converted to an
        // array of FldType and handed to the multi-value base constructor.
        if (flags == null) return null;
        return new FldType(flags.ToArray<FldType>());
    }
        
    /// <summary>
    /// Private so that multi-value instances are only built through Flags.
    /// </summary>
    private FldType(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// Ids are consecutive from 0 with gaps: 25, 26, 36 and 42 have no constant and so no instance.
    /// Each constant is used twice, by GetFromInt and by the matching property, which keeps
    /// GetFromInt(n) returning the very instance whose id is n. Ids must stay unique, since a
    /// repeated value makes a later switch arm unreachable and fails to compile.
    /// </summary>
    private const int FldtypeunknownId = 0;
    private const int FldtypebooleanId = 1;
    /// <summary>
    /// Logical ids do not match FldTypePhys: Character is 2 here but 7 there, Numeric 4 against 5,
    /// DateTime 5 against 6; only Unknown 0 and Boolean 1 share both name and id, so never convert
    /// one type's id with the other's GetFromInt.
    /// </summary>
    private const int FldtypecharacterId = 2;
    private const int FldtypenotesId = 3;
    private const int FldtypenumericId = 4;
    private const int FldtypedatetimeId = 5;
    private const int FldtypedateId = 6;
    private const int FldtypetimeId = 7;
    private const int FldtypenumericbinaryId = 8;
    private const int FldtypephoneId = 9;
    private const int FldtypemobilephoneId = 10;
    private const int FldtypeinternetId = 11;
    private const int FldtypeemailId = 12;
    private const int FldtypecodeId = 13;
    private const int FldtypeglobaluniqueidId = 14;
    private const int FldtypezipcodeId = 15;
    private const int FldtypestreetId = 16;
    private const int FldtypecityId = 17;
    private const int FldtypecountryId = 18;
    private const int FldtypestateId = 19;
    private const int FldtypebankcodeId = 20;
    private const int FldtyperecordidId = 21;
    private const int FldtypeimagelinkId = 22;
    private const int FldtypefilelinkId = 23;
    /// <summary>
    /// After 24 the numbering resumes at 27; GetFromInt(25) and GetFromInt(26) throw.
    /// </summary>
    private const int FldtypeautonumberId = 24;
    private const int FldtypefaxId = 27;
    private const int FldtypepoboxzipcodeId = 28;
    private const int FldtypepoboxId = 29;
    private const int FldtypecreationuserId = 30;
    private const int FldtypecreationdateId = 31;
    private const int FldtypemodificationuserId = 32;
    private const int FldtypemodificationdateId = 33;    
    private const int FldtypeautosequenceId = 34;
    /// <summary>
    /// Id 36 is skipped between Symbol and EmbeddedFile, so it throws in GetFromInt.
    /// </summary>
    private const int FldtypesymbolId = 35;
    private const int FldtypeembeddedfileId = 37;
    private const int FldtypeembeddedimageId = 38;
    private const int FldtypedmsdocumentId = 39;
    private const int FldtypeinternalId = 40;
    /// <summary>
    /// Id 42 is skipped between DocumentReferenceFM and NotesFormatted, so it throws in GetFromInt.
    /// </summary>
    private const int FldtypedocumentreferencefmId = 41;    
    private const int FldtypenotesformattedId = 43;
    /// <summary>
    /// The highest defined id is 44; any larger value throws.
    /// </summary>
    private const int FldtyperecyclebinidId = 44;
    
    /// <summary>
    /// Converts a stored field type id to its shared instance. Id 0 is a defined value and returns
    /// Unkown, so an unset id does not fail here; negative ids, ids above 44, and the gaps 25, 26,
    /// 36 and 42 throw ArgumentOutOfRangeException. When adding a type, add the constant, the
    /// property and the arm here together, or the new id will throw on the way back.
    /// </summary>
    internal static FldType GetFromInt(int id) => id switch
    {
        FldtypeunknownId => Unkown,
        FldtypebooleanId => Boolean,
        FldtypecharacterId => Character,
        FldtypenotesId => Notes,
        FldtypenumericId => Numeric,
        FldtypedatetimeId => DateTime,
        FldtypedateId => Date,
        FldtypetimeId => Time,
        FldtypenumericbinaryId => NumericBinary,
        FldtypephoneId => Phone,
        FldtypemobilephoneId => MobilePhone,
        FldtypeinternetId => Internet,
        FldtypeemailId => EMail,
        FldtypecodeId => Code,
        FldtypeglobaluniqueidId => GlobalUniqueId,
        FldtypezipcodeId => ZipCode,
        FldtypestreetId => Street,
        FldtypecityId => City,
        FldtypecountryId => Country,
        FldtypestateId => State,
        FldtypebankcodeId => BankCode,
        FldtyperecordidId => RecordId,
        FldtypeimagelinkId => ImageLink,
        FldtypefilelinkId => FileLink,
        FldtypeautonumberId => AutoNumber,        
        FldtypefaxId => Fax,
        FldtypepoboxzipcodeId => POBoxZipCode,
        FldtypepoboxId => POBox,
        FldtypecreationuserId => CreationUser,
        FldtypecreationdateId => CreationDate,
        FldtypemodificationuserId => ModificationUser,
        FldtypemodificationdateId => ModificationDate,
        FldtypeautosequenceId => AutoSequence,
        FldtypesymbolId => Symbol,
        FldtypeembeddedfileId => EmbeddedFile,
        FldtypeembeddedimageId => EmbeddedImage,
        FldtypedmsdocumentId => DMSDocument,
        FldtypeinternalId => Internal,
        FldtypedocumentreferencefmId => DocumentReferenceFM,
        FldtypenotesformattedId => NotesFormatted,        
        FldtyperecyclebinidId => RecycleBinId,
        _ => throw new ArgumentOutOfRangeException()
    };
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for unknown fields.
    /// </summary>
    public static FldType Unkown { get; } = new(FldtypeunknownId, "Unbekannt");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for boolean fields.
    /// </summary>
    public static FldType Boolean { get; } = new(FldtypebooleanId, "Logisch");

    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for character fields.
    /// </summary>
    public static FldType Character { get; } = new(FldtypecharacterId, "Zeichen");

    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for memo fields.
    /// </summary>
    public static FldType Notes { get; } = new(FldtypenotesId, "Notizen");

    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for numeric fields.
    /// </summary>
    public static FldType Numeric { get; } = new(FldtypenumericId, "Numerisch");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for DateTime fields.
    /// </summary>
    public static FldType DateTime { get; } = new(FldtypedatetimeId, "Datum mit Zeit");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Date fields.
    /// </summary>
    public static FldType Date { get; } = new(FldtypedateId, "Datum");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Time fields.
    /// </summary>
    public static FldType Time { get; } = new(FldtypetimeId, "Zeit");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for NumericBinary fields.
    /// </summary>
    public static FldType NumericBinary { get; } = new(FldtypenumericbinaryId, "Numerisch binary");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Phone fields.
    /// </summary>
    public static FldType Phone { get; } = new(FldtypephoneId, "Telefon");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for MobilePhone fields.
    /// </summary>
    public static FldType MobilePhone { get; } = new(FldtypemobilephoneId, "Mobiltelefon");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Internet fields.
    /// </summary>
    public static FldType Internet { get; } = new(FldtypeinternetId, "Internet");

    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for EMail fields.
    /// </summary>
    public static FldType EMail { get; } = new(FldtypeemailId, "E-Mail");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Code fields.
    /// </summary>
    public static FldType Code { get; } = new(FldtypecodeId, "Code");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for GlobalUniqueId fields.
    /// </summary>
    public static FldType GlobalUniqueId { get; } = new(FldtypeglobaluniqueidId, "Global eindeutige ID");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for ZipCode fields.
    /// </summary>
    public static FldType ZipCode { get; } = new(FldtypezipcodeId, "Postleitzahl");

    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Street fields.
    /// </summary>
    public static FldType Street { get; } = new(FldtypestreetId, "Straße");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for City fields.
    /// </summary>
    public static FldType City { get; } = new(FldtypecityId, "Ort");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Country fields.
    /// </summary>
    public static FldType Country { get; } = new(FldtypecountryId, "Land");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for State fields.
    /// </summary>
    public static FldType State { get; } = new(FldtypestateId, "Bundesland");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for BankCode fields.
    /// </summary>
    public static FldType BankCode { get; } = new(FldtypebankcodeId, "Bankleitzahl");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for RecordId fields.
    /// </summary>
    public static FldType RecordId { get; } = new(FldtyperecordidId, "Datensatz-ID");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for ImageLink fields.
    /// </summary>
    public static FldType ImageLink { get; } = new(FldtypeimagelinkId, "Grafikverweis");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for FileLink fields.
    /// </summary>
    public static FldType FileLink { get; } = new(FldtypefilelinkId, "Dateiverweis");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for AutoNumber fields.
    /// </summary>
    public static FldType AutoNumber { get; } = new(FldtypeautonumberId, "Automatische Nr");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Fax fields.
    /// </summary>
    public static FldType Fax { get; } = new(FldtypefaxId, "Telefax");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for POBoxZipCode fields.
    /// </summary>
    public static FldType POBoxZipCode { get; } = new(FldtypepoboxzipcodeId, "Postfach Postleitzahl");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for POBox fields.
    /// </summary>
    public static FldType POBox { get; } = new(FldtypepoboxId, "Postfach");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for CreationUser fields.
    /// </summary>
    public static FldType CreationUser { get; } = new(FldtypecreationuserId, "Erfassungsbenutzer");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for CreationDate fields.
    /// </summary>
    public static FldType CreationDate { get; } = new(FldtypecreationdateId, "Erfassungsdatum");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for ModificationUser fields.
    /// </summary>
    public static FldType ModificationUser { get; } = new(FldtypemodificationuserId, "Änderungsbenutzer");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for ModificationDate fields.
    /// </summary>
    public static FldType ModificationDate { get; } = new(FldtypemodificationdateId, "Änderungsdatum");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for AutoSequence fields.
    /// </summary>
    public static FldType AutoSequence { get; } = new(FldtypeautosequenceId, "Autosequenz");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Symbol fields.
    /// </summary>
    public static FldType Symbol { get; } = new(FldtypesymbolId, "Symbol");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for EmbeddedFile fields.
    /// </summary>
    public static FldType EmbeddedFile { get; } = new(FldtypeembeddedfileId, "Eingebettete Datei");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for EmbeddedImage fields.
    /// </summary>
    public static FldType EmbeddedImage { get; } = new(FldtypeembeddedimageId, "Eingebettete Grafik");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for DMSDocument fields.
    /// </summary>
    public static FldType DMSDocument { get; } = new(FldtypedmsdocumentId, "DMS Dokument");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for Internal fields.
    /// </summary>
    public static FldType Internal { get; } = new(FldtypeinternalId, "Intern");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for DocumentReferenceFM fields.
    /// </summary>
    public static FldType DocumentReferenceFM { get; } = new(FldtypedocumentreferencefmId, "Belegverweis (FM)");

    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for NotesFormatted fields.
    /// </summary>
    public static FldType NotesFormatted { get; } = new(FldtypenotesformattedId, "Notizen formatiert");
    
    /// <summary>
    /// Gets the <see cref="Field.FieldType"/> or <see cref="FormObject.FldType"/> for RecycleBinId fields.
    /// </summary>
    public static FldType RecycleBinId { get; } = new(FldtyperecyclebinidId, "Papierkorb-ID");
}
