/*
 * Defines the automatic actions a task can trigger as shared static instances of a string-keyed
 * enum class, with German descriptions as display names; GetFromKey converts a stored key back
 * into one of the four instances.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using System;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Available Automatic Actions
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Task_Interfaces.html#ab7b95f4ea01afbce46cb3e47e7b79c51" />
[SDKEnumClass]
public class TMActionID : EnumStringBase
{
    public TMActionID(string key, string name) : base(key, name)
    {
    }

    /// <summary>
    /// Keys must match exactly, including case, so "tmmail" throws ArgumentOutOfRangeException;
    /// None is returned only for its own key, and a null key also throws.
    /// </summary>
    internal static TMActionID GetFromKey(string key)
    {
        return key switch
        {
            "" => TMActionID.None,
            "TMMAIL" => TMActionID.TMMAIL,
            "TMSHEX" => TMActionID.TMSHEX,
            "DIAL_CRM" => TMActionID.DIAL_CRM,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// No action selected
    /// </summary>
    public static TMActionID None { get; } = new ("", "Keine Aktion ausgewählt.");

    /// <summary>
    /// E-mail notification
    /// </summary>
    public static TMActionID TMMAIL { get; } = new ("TMMAIL", "Senden einer eMail-Benachrichtigung.");

    /// <summary>
    /// Run programs
    /// </summary>
    public static TMActionID TMSHEX { get; } = new ("TMSHEX", "Datei/Dokument ausführen bzw. öffnen.");

    /// <summary>
    /// Telephone service
    /// </summary>
    public static TMActionID DIAL_CRM { get; } = new("DIAL_CRM", "Telefonanruf ausführen.");
}
