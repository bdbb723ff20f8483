using System;
using System.Collections.Generic;
using Calvalor.ADO;
using calvalor.SDK.ADO.Factory;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.ADO;


/// <summary>
/// Exposes a view configuration to scripts as a read-only wrapper; every property reads through to
/// the wrapped instance on each access, so values reflect its current state.
/// </summary>
[SDKClass(
  global: false,
  availability: SDKAvailability.Global,
  needsSDKSupport: true,
  readOnly: true,
  general_type: nameof(ADOViewConfig),
  initializationType: SDKInitializationType.pleaseDeclareMe)]
public class ADOViewConfigTS
{
  /// <summary>
  /// Never reassigned after construction; the implicit operator never passes null here, but the
  /// internal constructor itself does not check.
  /// </summary>
  private readonly ADOViewConfig instance;

  /// <summary>
  /// Internal so scripts cannot build one themselves; instances come from the implicit conversion
  /// or other SDK code.
  /// </summary>
  internal ADOViewConfigTS(ADOViewConfig instance)
  {
    // A null instance would make every property throw on first read, since none of them guard
    // against it.
    this.instance = instance;
  }

  /// <summary>
  /// Stellt einen Typ-Cast des verwendeten internen (C#) Datentyps zum genutzten TypeScript-Äquivalent bereit.
  /// </summary>
  /// <param name="instance">Die als Datentyp instantiierte Klasse.</param>
  public static implicit operator ADOViewConfigTS(ADOViewConfig instance)
     => instance != null ? new ADOViewConfigTS(instance) : null;



  /// <summary>
  /// Die Anzahl der bekannten Felder des <see cref="ADORecordSetTS"/>.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link fldCount} ersetzt wurde.")]
  public long FldCount => fldCount;

  /// <summary>
  /// Die Anzahl der bekannten Felder des <see cref="ADORecordSetTS"/>.
  /// </summary>
  public long fldCount => instance.FldCount;


  /// <summary>
  /// Der Schlüssel des Aufrufes.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link primaryKeyFld} ersetzt wurde.")]
  public ADOFieldTS PrimaryKeyFld => primaryKeyFld;

  /// <summary>
  /// Der Schlüssel des Aufrufes.
  /// </summary>
  public ADOFieldTS primaryKeyFld => instance.PrimaryKeyFld;


  /// <summary>
  /// Die Liste von Feldern die durch den Aufruf abgefragt werden.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link fldList} ersetzt wurde.")]
  public List<ADOFieldTS> FldList => fldList;


  /// <summary>
  /// Die Liste von Feldern die durch den Aufruf abgefragt werden.
  /// </summary>
  public List<ADOFieldTS> fldList
    => instance.FldList.ConvertAll(fld => new ADOFieldTS(fld));


  /// <summary>
  /// Der aufgelöste Server.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link server} ersetzt wurde.")]
  public string Server => server;

  /// <summary>
  /// Der aufgelöste Server.
  /// </summary>
  public string server => instance.Server;


  /// <summary>
  /// Die Datenbank des ResultSets.
  /// </summary>  
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link database} ersetzt wurde.")]
  public string Database => database;

  /// <summary>
  /// Die Datenbank des ResultSets.
  /// </summary>  
  public string database => instance.Database;


  /// <summary>
  /// Das vom Nutzer angegebener Schema.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link schema} ersetzt wurde.")]
  public string Schema => schema;

  /// <summary>
  /// Das vom Nutzer angegebener Schema.
  /// </summary>
  public string schema => instance.Schema;


  /// <summary>
  /// Der vom Nutzer angegebener Tabellenname.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link table} ersetzt wurde.")]
  public string Table => table;

  /// <summary>
  /// Der vom Nutzer angegebener Tabellenname.
  /// </summary>
  public string table => instance.Table;


  /// <summary>
  /// Der vom Nutzer angegebener Aufrufname.
  /// </summary>
  [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link location} ersetzt wurde.")]
  public string Location => location;

  /// <summary>
  /// Der vom Nutzer angegebener Aufrufname.
  /// </summary>
  public string location => instance.Location;


}
