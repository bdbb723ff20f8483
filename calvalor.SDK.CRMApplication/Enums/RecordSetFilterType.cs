/*
 * Defines four record-set filter kinds as shared static instances of a string-keyed enum class,
 * where each key equals its display name. GetFromKey maps a key string back to the matching
 * instance, and only SetFilter carries the CRM12Version attribute with isAvailable set to true.
 */
using calvalor.SDK.CRMApplication.Internal.Attributes;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using System;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Determines how to retrieve the data record numbers belonging to indices within the record set.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Dispatch_Interfaces.html#a7c3e305787f30261fd86d1e7a9a6d410" />
[SDKEnumClass]
public class RecordSetFilterType : EnumStringBase
{
    public RecordSetFilterType(string key, string name) : base(key, name)
    {
    }

    /// <summary>
    /// Matching is exact and case-sensitive because it is a switch on string constants, so
    /// "setfilter" throws ArgumentOutOfRangeException, as does any key outside the four listed; a
    /// null key also falls through to the throwing default arm.
    /// </summary>
    internal static RecordSetFilterType GetFromKey(string key)
    {
        return key switch
        {
            "SetFilter" => RecordSetFilterType.SetFilter,
            "SetFilterByName" => RecordSetFilterType.SetFilterByName,
            "SetFilterDirectSQL" => RecordSetFilterType.SetFilterDirectSQL,
            "SetFilterByPrimaryKey" => RecordSetFilterType.SetFilterByPrimaryKey,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// SetFilter
    /// </summary>
    [CRM12Version(isAvailable: true)]
    public static RecordSetFilterType SetFilter { get; } = new ("SetFilter", "SetFilter");

    /// <summary>
    /// SetFilterByName
    /// </summary>
    public static RecordSetFilterType SetFilterByName { get; } = new ("SetFilterByName", "SetFilterByName");

    /// <summary>
    /// SetFilterDirectSQL
    /// </summary>
    public static RecordSetFilterType SetFilterDirectSQL { get; } = new ("SetFilterDirectSQL", "SetFilterDirectSQL");

    /// <summary>
    /// SetFilterByPrimaryKey
    /// </summary>
    public static RecordSetFilterType SetFilterByPrimaryKey { get; } = new ("SetFilterByPrimaryKey", "SetFilterByPrimaryKey");
}
