/*
 * Defines three sort directions for a page preview as shared static instances whose integer ids
 * run from -1 to 1, with Flags building a combined value from a list and GetFromInt mapping an id
 * back to an instance.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Specifies the direction available for sorting a page preview.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_AppServer_Interfaces.html#af06e82307aec10e113b0c7f14aac1279" />
[SDKEnumClass]
public class SortOrderChoices : EnumIntBase
{
    public SortOrderChoices(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Returns null for a null list; otherwise the elements are converted to this type and passed
    /// as an array to the base class.
    /// </summary>
    public static SortOrderChoices Flags([SDKParam(typeof(SortOrderChoices[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new SortOrderChoices(flags.ToArray<SortOrderChoices>());
    }

    private SortOrderChoices(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// The sign of the id selects the direction: -1 gives AlphabeticallyDescending, 0 gives None
    /// and 1 gives AlphabeticallyAscending; any other value, such as 2 or -2, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static SortOrderChoices GetFromInt(int id)
    {
        return id switch
        {
            -1 => SortOrderChoices.AlphabeticallyDescending,
            0 => SortOrderChoices.None,
            1 => SortOrderChoices.AlphabeticallyAscending,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// No sorting.
    /// </summary>
    public static SortOrderChoices None { get; } = new (0, "Keine Sortierung");

    /// <summary>
    /// Alphabetically ascending
    /// </summary>
    public static SortOrderChoices AlphabeticallyAscending { get; } = new (1, "Alphabetisch aufsteigend");

    /// <summary>
    /// Alphabetically descending
    /// </summary>
    public static SortOrderChoices AlphabeticallyDescending { get; } = new (-1, "Alphabetisch absteigend");
}
