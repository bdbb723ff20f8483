/*
 * Wraps an ADOConnectionBuilder so scripts can create one, either from a full connection string or
 * from server, database and login parts. The wrapped builder is created once in a constructor,
 * never replaced, and handed to other library code through Instance.
 */
using System;
using System.Data.Common;
using Calvalor.ADO.Core;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Serilog;

namespace calvalor.SDK.ADO;

[SDKClass("ADOConnectionBuilder", null, SDKInitializationType.VARIABLE)]
public class ADOConnectionBuilderTS
{
  /// <summary>
  /// Set only in a constructor, so a wrapper stays bound to the same builder for its whole life.
  /// </summary>
  private readonly ADOConnectionBuilder instance;
  internal ADOConnectionBuilder Instance => instance;
  
  [SDKIgnore]
  public ADOConnectionBuilderTS(string connectionString)
  {
    instance = new ADOConnectionBuilder(connectionString);
  }
  
  public ADOConnectionBuilderTS(string applicationName, string server, string database, bool windowsLogin, string? username = null, string? password = null, int? timeout = 15)
  {
    // A script can pass null for timeout explicitly, which skips the parameter default, so null is
    // mapped back to 15 here before Value is read.
    timeout ??= 15;
    instance = new ADOConnectionBuilder(applicationName, server, database, windowsLogin, username, password, timeout.Value);
  }

  [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link fromConnectionString} ersetzt wurde.")]
  public static ADOConnectionBuilderTS? FromConnectionString(string connectionString)
  {
    // Forwards to the camelCase factory so both names build identical objects.
    return fromConnectionString(connectionString);
  }
  
  public static ADOConnectionBuilderTS? fromConnectionString(string connectionString)
  {
    // Always returns a new wrapper; this body never produces null despite the nullable return
    // type.
    return new ADOConnectionBuilderTS(connectionString);
  }
}
