/*
 * Exposes the metadata of one ADOField to scripts as read-only properties, each of which reads the
 * wrapped field at the moment it is accessed. Every camelCase property reads the matching ADOField
 * member directly, and its PascalCase twin is marked obsolete and only returns the camelCase
 * value. Implicit conversions move between the wrapper and the ADOField in both directions, so
 * library code can return an ADOField where a script expects this type.
 */
using System;
using Calvalor.ADO;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Serilog;

namespace calvalor.SDK.ADO;

[SDKClass("ADOField", null, SDKInitializationType.VARIABLE)]
public class ADOFieldTS
{
  /// <summary>
  /// The only state; every property reads through it, so the wrapper holds no copies of values.
  /// </summary>
  private readonly ADOField instance;

  /// <summary>
  /// Internal, so outside code gets a wrapper only through the implicit conversion below.
  /// </summary>
  internal ADOFieldTS(ADOField instance)
  {
    this.instance = instance;
  }

  /// <summary>
  /// A null ADOField converts to a null wrapper instead of a wrapper around null, so later property
  /// reads do not hit a null instance.
  /// </summary>
  public static implicit operator ADOFieldTS?(ADOField? instance)
  {
    if (instance == null)
      return null;
    else
      return new ADOFieldTS(instance);
  }
  
  /// <summary>
  /// Unwraps to the stored field; there is no null check, so converting a null wrapper throws
  /// NullReferenceException when instance is read.
  /// </summary>
  public static implicit operator ADOField(ADOFieldTS adoFieldTS)
  {
    return adoFieldTS.instance;
  }
  
  /// <summary>
  /// Each obsolete PascalCase property delegates to its camelCase counterpart, so a change to how a
  /// value is read only needs to be made in the camelCase member.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link name} ersetzt wurde.")]
  public string? Name => name;
  
  /// <summary>
  /// Evaluated on every access, so it reflects the wrapped field's current Name rather than a value
  /// captured at construction.
  /// </summary>
  public string? name => instance.Name;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link len} ersetzt wurde.")]
  public long Len => len;
  
  /// <summary>
  /// Passes the length through unchanged as a long.
  /// </summary>
  public long len => instance.Len;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link numericPrecision} ersetzt wurde.")]
  public long NumericPrecision => numericPrecision;
  
  public long numericPrecision => instance.NumericPrecision;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link numericScale} ersetzt wurde.")]
  public long NumericScale => numericScale;
  
  public long numericScale => instance.NumericScale;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link readOnly} ersetzt wurde.")]
  public bool ReadOnly => readOnly;
  
  public bool readOnly => instance.ReadOnly;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link typePhys} ersetzt wurde.")]
  public long TypePhys => typePhys;
  
  /// <summary>
  /// Returns the wrapped field's TypePhys number as is, without mapping it to any other form.
  /// </summary>
  public long typePhys => instance.TypePhys;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link rowID} ersetzt wurde.")]
  public long RowID => rowID;
  
  public long rowID => instance.RowID;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link isUnique} ersetzt wurde.")]
  public bool IsUnique => isUnique;
  
  public bool isUnique => instance.IsUnique;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link dataType} ersetzt wurde.")]
  public string? DataType => dataType;
  
  public string? dataType => instance.DataType;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link defaultValue} ersetzt wurde.")]
  public string? DefaultValue => defaultValue;
  
  public string? defaultValue => instance.DefaultValue;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link isNullable} ersetzt wurde.")]
  public bool IsNullable => isNullable;
  
  public bool isNullable => instance.IsNullable;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link isIdentity} ersetzt wurde.")]
  public bool IsIdentity => isIdentity;
  
  public bool isIdentity => instance.IsIdentity;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link isAutoIncrement} ersetzt wurde.")]
  public bool IsAutoIncrement => isAutoIncrement;
  
  public bool isAutoIncrement => instance.IsAutoIncrement;
  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link characterSet} ersetzt wurde.")]
  public string? CharacterSet => characterSet;
  
  /// <summary>
  /// Like the other string properties, this may be null when the wrapped field has no character set
  /// value.
  /// </summary>
  public string? characterSet => instance.CharacterSet;
}
