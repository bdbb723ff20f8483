using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid types for <see cref="GeoFilter"/>.
/// </summary>
[SDKEnumClass]
public class GeoFilterType : EnumIntBase
{   
    #region Instance and Constructors

    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public GeoFilterType(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public static GeoFilterType? Flags([SDKParam(typeof(GeoFilterType[]), IsParam = true)] IList flags)
    {
        if (flags == null) return null;
        return new GeoFilterType(flags.ToArray<GeoFilterType>());
    }
    
    private GeoFilterType(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors
    
    /// <summary>
    /// The only defined id; it backs LinearDistance.
    /// </summary>
    private const int HaversineId = 1;
    
    /// <summary>
    /// Only id 1 is accepted and returns LinearDistance; 0 and every other id throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static GeoFilterType GetFromInt(int id) => id switch
    {
        HaversineId => LinearDistance,
        _ => throw new ArgumentOutOfRangeException()
    };
    
    /// <summary>
    /// Contains valid types for <see cref="GeoFilter"/>.
    /// </summary>
    public static GeoFilterType LinearDistance { get; } = new(HaversineId, "Berechnung anhand der Luftlinie");
}
