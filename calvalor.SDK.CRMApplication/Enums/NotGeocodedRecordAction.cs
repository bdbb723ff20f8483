/*
 * Defines the fixed set of actions for map records that are not geocoded as shared static
 * instances, each pairing an integer id with a German display name. Flags builds a combined value
 * from a list of instances through the private array constructor, and GetFromInt turns an integer
 * back into one of the four instances.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Options for handling map records which are not geocoded.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Dispatch_Interfaces.html#aa6e7b3073ad062d0909781beb83de027" />
[SDKEnumClass]
public class NotGeocodedRecordAction : EnumIntBase
{
    public NotGeocodedRecordAction(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Returns null for a null list instead of throwing; otherwise the list is converted to an
    /// array of this type before it is handed to the base class.
    /// </summary>
    public static NotGeocodedRecordAction Flags([SDKParam(typeof(NotGeocodedRecordAction[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new NotGeocodedRecordAction(flags.ToArray<NotGeocodedRecordAction>());
    }

    private NotGeocodedRecordAction(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Ids 1 to 4 map to the four static instances, so GetFromInt(3) returns
    /// FilterWithoutGeocoding; any other id, including 0, throws ArgumentOutOfRangeException.
    /// </summary>
    internal static NotGeocodedRecordAction GetFromInt(int id)
    {
        return id switch
        {
            1 => NotGeocodedRecordAction.ShowVisually,
            2 => NotGeocodedRecordAction.GeocodeRecords,
            3 => NotGeocodedRecordAction.FilterWithoutGeocoding,
            4 => NotGeocodedRecordAction.CancelFilter,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Show visually.
    /// </summary>
    public static NotGeocodedRecordAction ShowVisually { get; } = new (1, "Visuell anzeigen");

    /// <summary>
    /// Geocode records.
    /// </summary>
    public static NotGeocodedRecordAction GeocodeRecords { get; } = new (2, "Datensätze geokodieren");

    /// <summary>
    /// Remove filter.
    /// </summary>
    public static NotGeocodedRecordAction FilterWithoutGeocoding { get; } = new (3, "Filter ohne Geokodierung durchführen");

    /// <summary>
    /// Cancel filtering.
    /// </summary>
    public static NotGeocodedRecordAction CancelFilter { get; } = new (4, "Filtervorgang abbrechen");
}
