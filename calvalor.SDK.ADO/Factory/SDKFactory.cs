/*
 * Entry points through which the scripting host loads the ADO SDK. BuildInto logs a message and
 * then runs the global class and enum registration steps against a receiver. AppendModuleContext
 * fills a caller-supplied map with host types for the script-facing wrappers and enumerations.
 * Both entry points accept a parameters dictionary but do not read it.
 */
using System.Collections.Generic;
using Calvalor.ADO;
using calvalor.SDK.ADO.Classes;
using calvalor.SDK.ADO.Commands;
using calvalor.SDK.ADO.Enums;
using Calvalor.Scripting.SDKCore.Factory;
using Microsoft.ClearScript;
using CommandType = calvalor.SDK.ADO.Enums.CommandType;
using ParameterDirection = calvalor.SDK.ADO.Enums.ParameterDirection;

namespace calvalor.SDK.ADO.Factory;

public class SDKFactory : ISDKFactory, IModuleSDKFactory
{

  public static void BuildInto(ISDKReceiver receiver, Dictionary<string, object>? parameters)
  {
    Serilog.Log.Debug("SDK Factory für calvalor.SDK.ADO wird ausgeführt");

    AddGlobalSDKHostClasses(receiver);
    AddGlobalSDKEnumClasses(receiver);
  }




  public static void AppendModuleContext(IDictionary<string, object>? map, Dictionary<string, object>? parameters)
  {
    AppendModuleHostTypeMap(map);
  }



  
  private static void AddGlobalSDKHostClasses(ISDKReceiver receiver)
  {
    // Manuelle einbindungen ab hier
  }



  
  private static void AddGlobalSDKEnumClasses(ISDKReceiver receiver)
  {
    // Manuelle einbindungen ab hier
  }


  /// <summary>
  /// Register der Host Types welche programmatisch in der SDK erstellt werden.
  /// </summary>
  private static IDictionary<string, object>? AppendModuleHostTypeMap(IDictionary<string, object>? map = null)
  {
    // A null map is replaced by a new dictionary, which is then filled and returned.
    if(map == null)
    {
      map = new Dictionary<string, object>();
    }

    
		// Each key is the wrapper's script name plus _Type. The indexer overwrites any entry
		// already stored under that key instead of throwing, so calling this twice on one map
		// still leaves one entry per key.
		map["ADOConnectionBuilder_Type"] = typeof(ADOConnectionBuilderTS).ToHostType();
		map["ADOField_Type"] = typeof(ADOFieldTS).ToHostType();
		map["ADOHelper_Type"] = typeof(ADOHelperTS).ToHostType();
		map["ADOLastError_Type"] = typeof(ADOLastErrorTS).ToHostType();
		map["ADORecordSetCollection_Type"] = typeof(ADORecordSetCollectionTS).ToHostType();
		map["ADORecordSet_Type"] = typeof(ADORecordSetTS).ToHostType();
		map["ADORecord_Type"] = typeof(ADORecordTS).ToHostType();
		map["ADOViewConfig_Type"] = typeof(ADOViewConfigTS).ToHostType();
		map["ADOSqlCommand_Type"] = typeof(ADOSqlCommandTS).ToHostType();
		map["ADOSqlParameterCollection_Type"] = typeof(ADOSqlParameterCollectionTS).ToHostType();
		map["ADOSqlParameter_Type"] = typeof(ADOSqlParameterTS).ToHostType();
		// The Enums prefix selects the SDK enumeration classes, not the System.Data types that
		// have the same names.
		map["CommandType_Type"] = typeof(Enums.CommandType).ToHostType();
		map["ParameterDirection_Type"] = typeof(Enums.ParameterDirection).ToHostType();
		map["SqlDbType_Type"] = typeof(Enums.SqlDbType).ToHostType();
    return map;
  }
  

}
