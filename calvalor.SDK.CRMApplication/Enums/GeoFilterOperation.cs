using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid types for <see cref="GeoFilter"/>.
/// </summary>
[SDKEnumClass]
public class GeoFilterOperation : EnumIntBase
{   
    #region Instance and Constructors

    /// <summary>
    /// Contains valid flags for <see cref="GeoFilterOperation"/>.
    /// </summary>
    public GeoFilterOperation(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid flags for <see cref="GeoFilterOperation"/>.
    /// </summary>
    public static GeoFilterOperation? Flags([SDKParam(typeof(GeoFilterOperation[]), IsParam = true)] IList flags)
    {
        // A null list yields null rather than an exception.
        if (flags == null) return null;
        return new GeoFilterOperation(flags.ToArray<GeoFilterOperation>());
    }
    
    private GeoFilterOperation(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors
    
    /// <summary>
    /// Ids start at 1, so 0 is not a valid operation.
    /// </summary>
    private const int WithinradiusId = 1;
    private const int NotinradiusId = 2;

    /// <summary>
    /// Maps 1 to WithinRadius and 2 to NotInRadius; 0 and every other id throw
    /// ArgumentOutOfRangeException rather than falling back to a default.
    /// </summary>
    internal static GeoFilterOperation GetFromInt(int id) => id switch
    {
        WithinradiusId => WithinRadius,
        NotinradiusId => NotInRadius,
        _ => throw new ArgumentOutOfRangeException()
    };
    
    /// <summary>
    /// Gets the <see cref="GeoFilterOperation"/> for "in radius".
    /// </summary>
    public static GeoFilterOperation WithinRadius { get; } = new(WithinradiusId, "Im Umkreis von");

    /// <summary>
    /// Gets the <see cref="GeoFilterOperation"/> for "not in radius".
    /// </summary>
    public static GeoFilterOperation NotInRadius { get; } = new(NotinradiusId, "Nicht im Umkreis von");
}
