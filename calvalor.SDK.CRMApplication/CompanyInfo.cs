/*
 * Gives read-only access to the company master data of a wrapped object. This covers address
 * lines, contact channels, bank details, tax ID, logo and two extra fields, plus a separate list
 * of user-defined fields. Every property is expression-bodied with no backing field, so each
 * access makes a fresh call through the base class and nothing is cached. Reading many fields
 * therefore costs one call per field. Only UserDefinedFields returns a wrapper object. Only BIC
 * carries the extra attribute from the Internal.Attributes namespace, which is what that using
 * directive serves.
 */
using calvalor.SDK.CRMApplication.Internal.Attributes;
using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication;

/// <summary>
/// Registered for the scripting layer, with initialization by execution context. Like the other
/// classes here it is obsolete, so any use produces a compiler warning naming
/// combitCRM.SDK.WindowsClient or combitCRM.SDK.Extended as successors.
/// </summary>
[SDKClass(type: Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.ByExecutionContext, Availability: Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Calvalor)]
[Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
public class CompanyInfo
    : combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
{
    #region Ctor

    /// <summary>
    /// Constructor of the CompanyInfo class.
    /// </summary>
    [SDKIgnore]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public CompanyInfo(object instance)
        : base(instance, true)
    {
    }

    #endregion //Ctor
    #region Standard Members

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string AccountNo => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Bank => InvokePropertyGet<string>();

    /// <summary>
    /// Bank, BankCode and AccountNo are three separate reads, each returned as text. The string
    /// type keeps digit groups and leading zeros as the instance reports them.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string BankCode => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string City => InvokePropertyGet<string>();

    /// <summary>
    /// Company, Company2 and Company3 are independent reads; combining them into one display name
    /// is left to the caller.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Company => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Company2 => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Company3 => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Country => InvokePropertyGet<string>();

    /// <summary>
    /// Each contact channel is read on its own, so reading several of them gives values from
    /// separate calls with no snapshot across them.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Email => InvokePropertyGet<string>();

    /// <summary>
    /// Extra1 and Extra2 are fixed slots, distinct from the list returned by UserDefinedFields
    /// further down.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Extra1 => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Extra2 => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Fax => InvokePropertyGet<string>();

    /// <summary>
    /// IBAN is passed through as text exactly as the instance returns it; this class does no
    /// formatting or validation.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string IBAN => InvokePropertyGet<string>();

    /// <summary>
    /// BIC is the only member here tagged with CRM12Version; its arguments are not interpreted
    /// anywhere in this class.
    /// </summary>
    [CRM12Version(3, true)]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string BIC => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Internet => InvokePropertyGet<string>();

    /// <summary>
    /// Logo is typed as a plain string rather than image data; what that string holds is up to the
    /// wrapped instance.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Logo => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Phone => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Street => InvokePropertyGet<string>();

    /// <summary>
    /// Unlike the string fields, this returns a task around a ListCompanyInfoUserDefined wrapper.
    /// The read and the wrapping both happen synchronously when the property is evaluated. Every
    /// access repeats the InvokePropertyGetInstance call, so keep the result if it is needed more
    /// than once.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public  Task<ListCompanyInfoUserDefined> UserDefinedFields => Task.FromResult(InvokePropertyGetInstance<ListCompanyInfoUserDefined>());

    /// <summary>
    /// VatID is passed through unchecked, just like the bank fields.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string VatID => InvokePropertyGet<string>();

    /// <summary>
    /// ZIP stays a string, so postal codes with letters or leading zeros fit the type.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string ZIP => InvokePropertyGet<string>();

    #endregion //Standard Members
}
