/*
 * Defines seven record-set view modes as shared static instances with ids 1 to 7, whose member
 * names and display names are German. Flags combines instances from a list through the private
 * array constructor, and GetFromInt maps an integer id back to one of the seven instances.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// RecordSet view modes.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Dispatch_Interfaces.html#a828c379f98ba310e8bbe913a9dfd9aeb" />
[SDKEnumClass]
public class ViewMode : EnumIntBase
{
    public ViewMode(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// A null list returns null; otherwise the list elements are converted to this type before the
    /// array reaches the base class.
    /// </summary>
    public static ViewMode Flags([SDKParam(typeof(ViewMode[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new ViewMode(flags.ToArray<ViewMode>());
    }

    /// <summary>
    /// Private, so combined values are created only through Flags.
    /// </summary>
    private ViewMode(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// Ids start at 1, so 0 throws ArgumentOutOfRangeException just like 8 or above; for example,
    /// GetFromInt(5) returns Vertikal_geteilt and GetFromInt(7) returns Landkarte.
    /// </summary>
    internal static ViewMode GetFromInt(int id)
    {
        return id switch
        {
            1 => ViewMode.Eingabemaske,
            2 => ViewMode.Uebersichtsliste,
            3 => ViewMode.Webansicht,
            4 => ViewMode.Berichtsansicht,
            5 => ViewMode.Vertikal_geteilt,
            6 => ViewMode.Horizontal_geteilt,
            7 => ViewMode.Landkarte,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Eingabemaske
    /// </summary>
    public static ViewMode Eingabemaske { get; } = new (1, "Eingabemaske");

    /// <summary>
    /// Übersichtsliste
    /// </summary>
    public static ViewMode Uebersichtsliste { get; } = new (2, "Übersichtsliste");

    /// <summary>
    /// Webansicht
    /// </summary>
    public static ViewMode Webansicht { get; } = new (3, "Webansicht");

    /// <summary>
    /// Berichtsansicht
    /// </summary>
    public static ViewMode Berichtsansicht { get; } = new (4, "Berichtsansicht");

    /// <summary>
    /// Vertikal geteilt
    /// </summary>
    public static ViewMode Vertikal_geteilt { get; } = new (5, "Vertikal geteilt");

    /// <summary>
    /// Horizontal geteilt
    /// </summary>
    public static ViewMode Horizontal_geteilt { get; } = new (6, "Horizontal geteilt");

    /// <summary>
    /// Landkarte
    /// </summary>
    public static ViewMode Landkarte { get; } = new (7, "Landkarte");
}
