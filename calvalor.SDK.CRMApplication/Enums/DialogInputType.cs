using System.Collections;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Contains valid input types for <see cref="DialogForm"/>.
/// </summary>
[SDKEnumClass]
public class DialogInputType : EnumIntBase
{
    #region Instance and Constructors
    
    /// <summary>
    /// Contains valid input types for <see cref="DialogForm"/>.
    /// </summary>
    public DialogInputType(int id, string name) : base(id, name) { }
    
    /// <summary>
    /// Contains valid input types for <see cref="DialogForm"/>.
    /// </summary>
    public static DialogInputType? Flags([SDKParam(typeof(DialogInputType[]), IsParam = true)] IList flags)
    {
        // A null list yields null instead of an exception; any other list is converted to an array
        // of this type.
        if (flags == null) return null;
        return new DialogInputType(flags.ToArray<DialogInputType>());
    }
        
    /// <summary>
    /// Private so that multi-value instances are only created through Flags.
    /// </summary>
    private DialogInputType(EnumIntBase[] flags) : base(flags) { }

    #endregion Instance and Constructors
    
    private const int DefaultInt = 0;

    /// <summary>
    /// Only id 0 is defined; every other id throws ArgumentOutOfRangeException.
    /// </summary>
    internal static DialogInputType GetFromInt(int id) => id switch
    {
        DefaultInt => Default,
        _ => throw new ArgumentOutOfRangeException()
    };
    

    /// <summary>
    /// Gets the <see cref="DialogInputType"/>.
    /// </summary>
    public static DialogInputType Default { get; } = new(DefaultInt, "Standard");
}
