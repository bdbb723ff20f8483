/*
 * Exposes a database helper to scripts by forwarding every member to one wrapped ADOHelper. Each
 * PascalCase member is an obsolete alias that calls its camelCase twin, so behaviour lives only in
 * the camelCase members. Overloads that take an ADOSqlCommandTS call its Prepare() in a using
 * block around the inner call, so whatever Prepare returns is disposed once the inner call,
 * awaited where async, has finished. Overloads that take a CLType choose the generic type argument
 * at run time through GenericTypeScriptProvider. The getFirstRecord methods hand out one record
 * whose disposal also releases the record set it came from.
 */
using calvalor.SDK.ADO.Commands;
using calvalor.SDK.Shared.Enums;
using Calvalor.ADO;
using Calvalor.ADO.Core;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Provider;
using Serilog;
using Serilog.Events;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace calvalor.SDK.ADO
{
  [SDKClass("ADOHelper", null)]
  public class ADOHelperTS
  {
    /// <summary>
    /// The single helper all members read from and write to; it is readonly, so a wrapper keeps the
    /// same helper, and its connection settings, for its whole life.
    /// </summary>
    private readonly ADOHelper instance;

    /// <summary>
    /// Gives other code the wrapped helper directly, for example to pass it on, and carries the
    /// same SDKIgnore attribute as the CLType overloads.
    /// </summary>
    [SDKIgnore]
    public ADOHelper Instance => this.instance;

    /// <summary>
    /// Builds a fresh helper from the builder's wrapped Instance; a null builder fails on that
    /// member access before any helper exists.
    /// </summary>
    public ADOHelperTS(ADOConnectionBuilderTS connectionStringBuilder)
    {
      this.instance = new ADOHelper(connectionStringBuilder.Instance);
    }

    /// <summary>
    /// Used only by the implicit conversion, so an existing helper is wrapped without building a
    /// new one.
    /// </summary>
    private ADOHelperTS(ADOHelper instance)
    {
      this.instance = instance;
    }

    /// <summary>
    /// Returns null for a null helper instead of a wrapper around null, so any member that yields
    /// an ADOHelper, such as createNewInstance, hands null straight through to the script.
    /// </summary>
    public static implicit operator ADOHelperTS(ADOHelper? instance)
    {
      if (instance == null) return null;
      return new ADOHelperTS(instance);
    }

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link lastError} ersetzt wurde.")]
    public ADOLastErrorTS LastError => this.lastError;

    /// <summary>
    /// Read from the wrapped helper on every access, so it reflects the most recent call made
    /// through this wrapper or through Instance.
    /// </summary>
    public ADOLastErrorTS lastError => this.instance.LastError;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link timeout} ersetzt wurde.")]
    public int Timeout
    {
      get => this.timeout;
      set => this.timeout = value;
    }

    /// <summary>
    /// Reads and writes the helper's Timeout directly; the value is not stored here, so the
    /// obsolete Timeout alias and this property always agree.
    /// </summary>
    public int timeout
    {
      get => this.instance.Timeout;
      set => this.instance.Timeout = value;
    }

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link hasError} ersetzt wurde.")]
    public bool HasError => this.hasError;

    /// <summary>
    /// True when the wrapped helper recorded an error; the getFirstRecord methods check it right
    /// after their query to decide whether to return null.
    /// </summary>
    public bool hasError => this.instance.HasError;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link serverVersion} ersetzt wurde.")]
    public string ServerVersion => this.serverVersion;

    public string serverVersion => this.instance.ServerVersion;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link databaseName} ersetzt wurde.")]
    public string DatabaseName => this.databaseName;

    public string databaseName => this.instance.DatabaseName;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link instanceName} ersetzt wurde.")]
    public string InstanceName => this.instanceName;

    public string instanceName => this.instance.InstanceName;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link userName} ersetzt wurde.")]
    public string UserName => this.userName;

    public string userName => this.instance.UserName;

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link createNewInstance} ersetzt wurde.")]
    public ADOHelperTS CreateNewInstance() => this.createNewInstance();

    /// <summary>
    /// The new helper comes back as an ADOHelper and is wrapped through the implicit conversion, so
    /// a null result reaches the caller as null.
    /// </summary>
    public ADOHelperTS createNewInstance() => this.instance.CreateNewInstance();

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeCommandRawAsync} ersetzt wurde.")]
    public async Task<long> ExecuteCommandRawAsync(ADOSqlCommandTS adoSqlCommand) => await this.executeCommandRawAsync(adoSqlCommand);

    /// <summary>
    /// Because await sits inside the using block, the prepared state stays alive until the command
    /// has finished rather than until the task is first returned.
    /// </summary>
    public async Task<long> executeCommandRawAsync(ADOSqlCommandTS adoSqlCommand)
    {
      using (adoSqlCommand.Prepare())
        return await this.instance.ExecuteCommandRawAsync(adoSqlCommand.Instance);
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeCommandRawAsync} ersetzt wurde.")]
    public async Task<long> ExecuteCommandRawAsync(string command) => await this.executeCommandRawAsync(command);

    /// <summary>
    /// Plain command text needs no preparation, so it goes to the helper unchanged.
    /// </summary>
    public async Task<long> executeCommandRawAsync(string command) => await this.instance.ExecuteCommandRawAsync(command);

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeCommandRawAsync} ersetzt wurde.")]
    public long ExecuteCommandRaw(ADOSqlCommandTS adoSqlCommand) => this.executeCommandRaw(adoSqlCommand);

    public long executeCommandRaw(ADOSqlCommandTS adoSqlCommand)
    {
      using (adoSqlCommand.Prepare())
        return this.instance.ExecuteCommandRaw(adoSqlCommand.Instance);
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeCommandRaw} ersetzt wurde.")]
    public long ExecuteCommandRaw(string command) => this.executeCommandRaw(command);

    public long executeCommandRaw(string command) => this.instance.ExecuteCommandRaw(command);

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalarAsync} ersetzt wurde.")]
    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public async Task<T> ExecuteScalarAsync<T>(ADOSqlCommandTS adoSqlCommand, string format = "") => await this.executeScalarAsync<T>(adoSqlCommand, format);

    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public async Task<T> executeScalarAsync<T>(ADOSqlCommandTS adoSqlCommand, string format = "")
    {
      using (adoSqlCommand.Prepare())
        return await this.instance.ExecuteScalarAsync<T>(adoSqlCommand.Instance, format);
    }

    [SDKIgnore]
    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalarAsync} ersetzt wurde.")]
    public async Task<object?> ExecuteScalarAsync(CLType type, ADOSqlCommandTS adoSqlCommand, string format = "") => await this.executeScalarAsync(type, adoSqlCommand, format);

    /// <summary>
    /// The generic method is named by a string, so the compiler does not check it against the
    /// overloads it must reach; type.key supplies the type argument.
    /// </summary>
    [SDKIgnore]
    public async Task<object?> executeScalarAsync(CLType type, ADOSqlCommandTS adoSqlCommand, string format = "")
    {
      // The provider returns the generic overload's task; it is awaited inside the using block and
      // its result is returned. The generic overload prepares the command again itself.
      using (adoSqlCommand.Prepare())
        return await (dynamic) GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, "ExecuteScalarAsync", new[] { type.key }, new object[] { adoSqlCommand, format });
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalarAsync} ersetzt wurde.")]
    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public async Task<T> ExecuteScalarAsync<T>(string command, string format = "") => await this.executeScalarAsync<T>(command, format);

    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public async Task<T> executeScalarAsync<T>(string command, string format = "") => await this.instance.ExecuteScalarAsync<T>(command, format);

    [SDKIgnore]
    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalarAsync} ersetzt wurde.")]
    public async Task<object?> ExecuteScalarAsync(CLType type, string command, string format = "") => await this.executeScalarAsync(type, command, format);

    /// <summary>
    /// The provider returns an object holding a Task&lt;T&gt; whose T is known only at run time;
    /// casting to dynamic lets it be awaited and its result boxed into object?.
    /// </summary>
    [SDKIgnore]
    public async Task<object?> executeScalarAsync(CLType type, string command, string format = "") => await (dynamic) GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, "ExecuteScalarAsync", new[] { type.key }, new object[] { command, format });

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalar} ersetzt wurde.")]
    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public T ExecuteScalar<T>(ADOSqlCommandTS adoSqlCommand, string format = "") => this.executeScalar<T>(adoSqlCommand, format);

    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public T executeScalar<T>(ADOSqlCommandTS adoSqlCommand, string format = "")
    {
      using (adoSqlCommand.Prepare())
        return this.instance.ExecuteScalar<T>(adoSqlCommand.Instance, format);
    }

    [SDKIgnore]
    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalar} ersetzt wurde.")]
    public object? ExecuteScalar(CLType type, ADOSqlCommandTS adoSqlCommand, string format = "") => this.executeScalar(type, adoSqlCommand, format);

    /// <summary>
    /// No dynamic is needed here because the synchronous generic result is returned as an object
    /// directly; the command is prepared here and again by the generic overload that gets called.
    /// </summary>
    [SDKIgnore]
    public object? executeScalar(CLType type, ADOSqlCommandTS adoSqlCommand, string format = "")
    {
      using (adoSqlCommand.Prepare())
        return GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, "ExecuteScalar", new[] { type.key }, new object[] { adoSqlCommand, format });
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalar} ersetzt wurde.")]
    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public T ExecuteScalar<T>(string command, string format = "") => this.executeScalar<T>(command, format);

    [SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
    public T executeScalar<T>(string command, string format = "") => this.instance.ExecuteScalar<T>(command, format);

    [SDKIgnore]
    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link executeScalar} ersetzt wurde.")]
    public object? ExecuteScalar(CLType type, string command, string format = "") => this.executeScalar(type, command, format);

    /// <summary>
    /// String variant of the run-time typed scalar call; no preparation happens anywhere on this
    /// path.
    /// </summary>
    [SDKIgnore]
    public object? executeScalar(CLType type, string command, string format = "") => GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this, "ExecuteScalar", new[] { type.key }, new object[] { command, format });

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSetCollection} ersetzt wurde.")]
    public ADORecordSetCollectionTS GetRecordSetCollection(ADOSqlCommandTS adoSqlCommand) => this.getRecordSetCollection(adoSqlCommand);

    /// <summary>
    /// The inner collection is wrapped in a new ADORecordSetCollectionTS, and the Prepare scope
    /// ends before the caller starts reading it.
    /// </summary>
    public ADORecordSetCollectionTS getRecordSetCollection(ADOSqlCommandTS adoSqlCommand)
    {
      using (adoSqlCommand.Prepare())
        return new ADORecordSetCollectionTS(this.instance.GetRecordSetCollection(adoSqlCommand.Instance));
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSetCollection} ersetzt wurde.")]
    public ADORecordSetCollectionTS GetRecordSetCollection(string command) => this.getRecordSetCollection(command);

    public ADORecordSetCollectionTS getRecordSetCollection(string command) => new ADORecordSetCollectionTS(this.instance.GetRecordSetCollection(command));

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSetCollectionAsync} ersetzt wurde.")]
    public async Task<ADORecordSetCollectionTS> GetRecordSetCollectionAsync(ADOSqlCommandTS adoSqlCommand) => await this.getRecordSetCollectionAsync(adoSqlCommand);

    /// <summary>
    /// CancellationToken.None is passed, so a call made through this wrapper cannot be cancelled
    /// once started.
    /// </summary>
    public async Task<ADORecordSetCollectionTS> getRecordSetCollectionAsync(ADOSqlCommandTS adoSqlCommand)
    {
      using (adoSqlCommand.Prepare())
        return new ADORecordSetCollectionTS(await this.instance.GetRecordSetCollectionAsync(adoSqlCommand.Instance, CancellationToken.None));
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSetCollectionAsync} ersetzt wurde.")]
    public async Task<ADORecordSetCollectionTS> GetRecordSetCollectionAsync(string command) => await this.getRecordSetCollectionAsync(command);

    public async Task<ADORecordSetCollectionTS> getRecordSetCollectionAsync(string command) => new ADORecordSetCollectionTS(await this.instance.GetRecordSetCollectionAsync(command, CancellationToken.None));

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSetAsync} ersetzt wurde.")]
    public async Task<ADORecordSetTS> GetRecordSetAsync(ADOSqlCommandTS adoSqlCommand, bool? ignoreSchema = true) => await this.getRecordSetAsync(adoSqlCommand, ignoreSchema);

    /// <summary>
    /// ignoreSchema is nullable so a script can pass null; null is treated as true, so
    /// getRecordSetAsync(cmd, null) behaves like getRecordSetAsync(cmd).
    /// </summary>
    public async Task<ADORecordSetTS> getRecordSetAsync(ADOSqlCommandTS adoSqlCommand, bool? ignoreSchema = true)
    {
      if (!ignoreSchema.HasValue)
        ignoreSchema = true;
      using (adoSqlCommand.Prepare())
      {
        return await this.instance.GetRecordSetAsync(adoSqlCommand.Instance, ignoreSchema.Value);
      }
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSetAsync} ersetzt wurde.")]
    public async Task<ADORecordSetTS> GetRecordSetAsync(string command, bool? ignoreSchema = true) => await this.getRecordSetAsync(command, ignoreSchema);

    /// <summary>
    /// Same null-to-true rule as the command overload, without the Prepare step.
    /// </summary>
    public async Task<ADORecordSetTS> getRecordSetAsync(string command, bool? ignoreSchema = true)
    {
      if (!ignoreSchema.HasValue)
        ignoreSchema = true;
      return await this.instance.GetRecordSetAsync(command, ignoreSchema.Value);
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSet} ersetzt wurde.")]
    public ADORecordSetTS GetRecordSet(ADOSqlCommandTS adoSqlCommand, bool? ignoreSchema = true) => this.getRecordSet(adoSqlCommand, ignoreSchema);

    /// <summary>
    /// Synchronous form of getRecordSetAsync; null ignoreSchema again becomes true before the
    /// helper is called.
    /// </summary>
    public ADORecordSetTS getRecordSet(ADOSqlCommandTS adoSqlCommand, bool? ignoreSchema = true)
    {
      if (!ignoreSchema.HasValue)
        ignoreSchema = true;
      using (adoSqlCommand.Prepare())
      {
        return this.instance.GetRecordSet(adoSqlCommand.Instance, ignoreSchema.Value);
      }
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getRecordSet} ersetzt wurde.")]
    public ADORecordSetTS GetRecordSet(string command, bool? ignoreSchema = true) => this.getRecordSet(command, ignoreSchema);

    public ADORecordSetTS getRecordSet(string command, bool? ignoreSchema = true)
    {
      if (!ignoreSchema.HasValue)
        ignoreSchema = true;
      return this.instance.GetRecordSet(command, ignoreSchema.Value);
    }

    /// <summary>
    /// Returns null, after disposing any record set obtained, when the helper reports an error, no
    /// set came back, RecCount is 0, or MoveFirst fails. Otherwise the current record is wrapped
    /// and a dispose hook ties the set's lifetime to it, so the set stays open until the returned
    /// record is disposed. For a query yielding three rows, only the first row is returned and the
    /// other two cannot be reached.
    /// </summary>
    public ADORecordTS getFirstRecord(string command, bool? ignoreSchema = true)
    {
      // ignoreSchema ?? true gives the same null-to-true default as the getRecordSet methods.
      ADORecordSet recordSet = this.instance.GetRecordSet(command, ignoreSchema ?? true);
      if (this.hasError || recordSet == null || recordSet.RecCount == 0L || !recordSet.MoveFirst())
      {
        recordSet?.Dispose();
        return null;
      }
      ADORecordTS adoRecord = new ADORecordTS(recordSet.CurrentRecord);
      // The lambda captures recordSet, so disposing the record is the only way this set gets
      // released.
      adoRecord.AddDisposeHook(() => recordSet.Dispose());
      return adoRecord;
    }

    /// <summary>
    /// The Prepare scope closes when the method returns, while the record set outlives it through
    /// the dispose hook.
    /// </summary>
    public ADORecordTS getFirstRecord(ADOSqlCommandTS adoSqlCommand, bool? ignoreSchema = true)
    {
      using (adoSqlCommand.Prepare())
      {
        ADORecordSet recordSet = this.instance.GetRecordSet(adoSqlCommand.Instance, ignoreSchema ?? true);
        // hasError is checked first, so an error reported by the helper yields null even if a
        // record set was also returned.
        if (this.hasError || recordSet == null || recordSet.RecCount == 0L || !recordSet.MoveFirst())
        {
          recordSet?.Dispose();
          return null;
        }
        ADORecordTS adoRecord = new ADORecordTS(recordSet.CurrentRecord);
        adoRecord.AddDisposeHook(() => recordSet.Dispose());
        return adoRecord;
      }
    }

    /// <summary>
    /// hasError is read only after the awaited query completes, so it reflects this query's
    /// outcome.
    /// </summary>
    public async Task<ADORecordTS> getFirstRecordAsync(string command, bool? ignoreSchema = true)
    {
      ADORecordSet recordSet = await this.instance.GetRecordSetAsync(command, ignoreSchema ?? true);
      if (this.hasError || recordSet == null || recordSet.RecCount == 0L || !recordSet.MoveFirst())
      {
        recordSet?.Dispose();
        return null;
      }
      ADORecordTS adoRecord = new ADORecordTS(recordSet.CurrentRecord);
      adoRecord.AddDisposeHook(() => recordSet.Dispose());
      return adoRecord;
    }

    /// <summary>
    /// Async form of the prepared-command variant; the awaited query runs inside the Prepare scope,
    /// which ends once the record has been built or null returned.
    /// </summary>
    public async Task<ADORecordTS> getFirstRecordAsync(ADOSqlCommandTS adoSqlCommand, bool? ignoreSchema = true)
    {
      using (adoSqlCommand.Prepare())
      {
        ADORecordSet recordSet = await this.instance.GetRecordSetAsync(adoSqlCommand.Instance, ignoreSchema ?? true);
        if (this.hasError || recordSet == null || recordSet.RecCount == 0L || !recordSet.MoveFirst())
        {
          recordSet?.Dispose();
          return null;
        }
        ADORecordTS adoRecord = new ADORecordTS(recordSet.CurrentRecord);
        adoRecord.AddDisposeHook(() => recordSet.Dispose());
        return adoRecord;
      }
    }

    [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link testConnection} ersetzt wurde.")]
    public void TestConnection() => this.testConnection();

    /// <summary>
    /// Forwards to the helper's TestConnection and returns nothing, so any outcome must be read
    /// from hasError and lastError or from what the helper throws.
    /// </summary>
    public void testConnection() => this.instance.TestConnection();
  }
}
