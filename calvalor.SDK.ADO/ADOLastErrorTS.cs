/*
 * Exposes one ADOLastError to scripts as read-only properties, each read from the wrapped object
 * on access. Obsolete PascalCase aliases forward to the camelCase properties, and the implicit
 * conversion lets helper code return an ADOLastError where this wrapper is expected.
 */
using calvalor.SDK.Shared.Enums;
using Calvalor.ADO;
using Calvalor.Scripting.SDKCore;
using System;
using System.Runtime;

namespace calvalor.SDK.ADO
{
  [SDKClass("ADOLastError", null)]
  public class ADOLastErrorTS
  {
    /// <summary>
    /// Every property reads from this object at the time it is accessed, so no value is stored
    /// here.
    /// </summary>
    private readonly ADOLastError instance;

    [SDKIgnore]
    internal ADOLastErrorTS(ADOLastError instance)
    {
      this.instance = instance;
    }

    /// <summary>
    /// A null error converts to null rather than to a wrapper whose properties would fail on
    /// access.
    /// </summary>
    public static implicit operator ADOLastErrorTS(ADOLastError? instance)
    {
      if (instance == null) return null;
      return new ADOLastErrorTS(instance);
    }

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link errorCode} ersetzt wurde.")]
    public long ErrorCode => this.errorCode;

    /// <summary>
    /// Only camelCase members read the error; each PascalCase twin forwards here.
    /// </summary>
    public long errorCode => this.instance.ErrorCode;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link errorText} ersetzt wurde.")]
    public string ErrorText => this.errorText;

    public string errorText => this.instance.ErrorText;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link errorTextFormatted} ersetzt wurde.")]
    public string ErrorTextFormatted => this.errorTextFormatted;

    public string errorTextFormatted => this.instance.ErrorTextFormatted;

    [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link errorException} ersetzt wurde.")]
    public Exception ErrorException => this.errorException;

    public Exception errorException => this.instance.ErrorException;
  }
}
