using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid types for <see cref="GeoFilter"/>.
/// </summary>
[SDKEnumClass]
public class GeoMultipleResultAction : EnumIntBase
{   
    #region Instance and Constructors

    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public GeoMultipleResultAction(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public static GeoMultipleResultAction? Flags([SDKParam(typeof(GeoMultipleResultAction[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception; otherwise the list is converted to an
        // array of this type.
        if (flags == null) return null;
        return new GeoMultipleResultAction(flags.ToArray<GeoMultipleResultAction>());
    }
    
    private GeoMultipleResultAction(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors

    /// <summary>
    /// Ids start at 1; 0 has no action.
    /// </summary>
    private const int ShowselectiondialogId = 1;
    private const int AlwaysusefirstId = 2;
    
    /// <summary>
    /// Maps 1 to ShowSelectionDialog and 2 to AlwaysUseFirst; any other id, 0 included, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static GeoMultipleResultAction GetFromInt(int id) => id switch
    {
        ShowselectiondialogId => ShowSelectionDialog,
        AlwaysusefirstId => AlwaysUseFirst,
        _ => throw new ArgumentOutOfRangeException()
    };

    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public static GeoMultipleResultAction ShowSelectionDialog { get; } = new(ShowselectiondialogId, "Auswahldialog anzeigen");

    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public static GeoMultipleResultAction AlwaysUseFirst { get; } = new(AlwaysusefirstId, "Immer den ersten Datensatz verwenden");
}
