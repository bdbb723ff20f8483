/*
 * Defines the two user-interface languages as shared static instances with the non-consecutive ids
 * 7 and 9, plus Flags for combining instances from a list and GetFromInt for mapping an id back.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using System;
using System.Collections;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// User interface languages for combit's products.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Configuration_Interfaces.html#a284d8fcb2baeb2ef793daaaec02b81c9" />
[SDKEnumClass]
public class UILanguage : EnumIntBase
{
    public UILanguage(int id, string name) : base(id, name)
    {
    }

    public static UILanguage Flags([SDKParam(typeof(UILanguage[]), IsParam = true)] IList flags)
    {
        if (flags == null)
        {
            return null;
        }
        return new UILanguage(flags.ToArray<UILanguage>());
    }

    private UILanguage(EnumIntBase[] flags) : base(flags)
    {
    }

    /// <summary>
    /// The ids do not form a range: GetFromInt(7) returns German and GetFromInt(9) returns English,
    /// while 8 or any other value throws ArgumentOutOfRangeException.
    /// </summary>
    internal static UILanguage GetFromInt(int id)
    {
        return id switch
        {
            7 => UILanguage.German,
            9 => UILanguage.English,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Deutsch
    /// </summary>
    public static UILanguage German { get; } = new (7, "Deutsch");

    /// <summary>
    /// Englisch
    /// </summary>
    public static UILanguage English { get; } = new (9, "Englisch");
}
