/*
 * Script-facing enumeration of ADO parameter directions, modelled as a class with four fixed
 * instances carrying integer ids and display names, plus internal conversions to and from
 * System.Data.ParameterDirection. The lower-case static properties hold the instances, and the
 * capitalised ones are obsolete aliases that return those same objects, so scripts using either
 * spelling receive identical references.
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
public class ParameterDirection : EnumIntBase
{
  public ParameterDirection(int id, string name) : base(id, name)
  {
  }

  #region Statische Properties

  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link input} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(input))]
  public static ParameterDirection Input => input;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link output} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(output))]
  public static ParameterDirection Output => output;

  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link inputOutput} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(inputOutput))]
  public static ParameterDirection InputOutput => inputOutput;

  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link returnValue} ersetzt wurde.")]
  [SDKEnumPropertyType(UseInitValueOf = nameof(returnValue))]
  public static ParameterDirection ReturnValue => returnValue;

  #endregion
  
  /// <summary>
  /// Maps each of the four System.Data directions to its shared instance, so callers get the same
  /// object for the same direction; any other value throws ArgumentOutOfRangeException.
  /// </summary>
  [SDKIgnore]
  internal static ParameterDirection FromParameterDirection(System.Data.ParameterDirection direction) => direction switch
  {
    System.Data.ParameterDirection.Input => ParameterDirection.input,
    System.Data.ParameterDirection.Output => ParameterDirection.output,
    System.Data.ParameterDirection.InputOutput => ParameterDirection.inputOutput,
    System.Data.ParameterDirection.ReturnValue => ParameterDirection.returnValue,
    _ => throw new ArgumentOutOfRangeException()
  };
  
  /// <summary>
  /// Switches on the id. The ids 1, 2, 3 and 6 equal the System.Data numeric values, but the
  /// explicit switch also rejects ids such as 4 or 5, which can come from instances made through
  /// the public constructor, by throwing ArgumentOutOfRangeException.
  /// </summary>
  [SDKIgnore]
  internal System.Data.ParameterDirection ToParameterDirection() => this.id switch
  {
    1 => System.Data.ParameterDirection.Input,
    2 => System.Data.ParameterDirection.Output,
    3 => System.Data.ParameterDirection.InputOutput,
    6 => System.Data.ParameterDirection.ReturnValue,
    _ => throw new ArgumentOutOfRangeException()
  };
  
  #region Instanzen

  /// <summary>
  /// These ids must stay in step with the switch in ToParameterDirection, or converting the changed
  /// instance throws.
  /// </summary>
  public static ParameterDirection input { get; } = new(1, "Input");
  public static ParameterDirection output { get; } = new(2, "Output");
  public static ParameterDirection inputOutput { get; } = new(3, "InputOutput");
  public static ParameterDirection returnValue { get; } = new(6, "ReturnValue");
  

  #endregion
}
