/*
 * Script-facing enumeration of ADO command types, modelled as a class with three fixed instances
 * carrying integer ids and names, plus internal conversions to and from System.Data.CommandType.
 * The lower-case static properties hold the instances, and the capitalised ones are obsolete
 * aliases that return those same objects, so identity comparisons agree whichever spelling a
 * script uses.
 */
using System;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Interfaces;

namespace calvalor.SDK.ADO.Enums;


[SDKEnumClass(
  global: false,
  availability: SDKAvailability.Global,
  needsSDKSupport: false,
  readOnly: false
)]
public class CommandType : EnumIntBase
{
  public CommandType(int id, string name) : base(id, name)
  {
  }

  #region Statische Properties

  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link text} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(text))]
  public static CommandType Text => text;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link storedProcedure} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(storedProcedure))]
  public static CommandType StoredProcedure => storedProcedure;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link tableDirect} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(tableDirect))]
  public static CommandType TableDirect => tableDirect;

  #endregion
  
  /// <summary>
  /// Maps each of the three System.Data values onto its shared instance; any other value throws
  /// ArgumentOutOfRangeException.
  /// </summary>
  [SDKIgnore]
  internal static CommandType FromCommandType(System.Data.CommandType commandType) => commandType switch
  {
    System.Data.CommandType.Text => CommandType.text,
    System.Data.CommandType.StoredProcedure => CommandType.storedProcedure,
    System.Data.CommandType.TableDirect => CommandType.tableDirect,
    _ => throw new ArgumentOutOfRangeException()
  };
  
  /// <summary>
  /// Converts by id through an explicit switch rather than a numeric cast, because
  /// storedProcedure's id 2 differs from System.Data's StoredProcedure value 4; an instance built
  /// through the public constructor with another id, say 3, throws here.
  /// </summary>
  [SDKIgnore]
  internal System.Data.CommandType ToCommandType() => this.id switch
  {
    1 => System.Data.CommandType.Text,
    2 => System.Data.CommandType.StoredProcedure,
    512 => System.Data.CommandType.TableDirect,
    _ => throw new ArgumentOutOfRangeException()
  };
  
  #region Instanzen

  public static CommandType text { get; } = new(1, "Text");
  public static CommandType storedProcedure { get; } = new(2, "StoredProcedure");
  public static CommandType tableDirect { get; } = new(512, "TableDirect");
  

  #endregion
}
