// Stand-in for the scripting host's SDK core API: conversions of script lists and arrays.
// A JavaScript array can only be made inside a running script engine; without one a list goes
// to the script as a plain host array.
using System.Collections;
using Microsoft.ClearScript;

namespace Calvalor.Scripting.SDKCore.Extensions
{
    public static class ListExtensions
    {
        /// <summary>Converts every item of a script list to T; no list gives no array.</summary>
        public static T[] ToArray<T>(this IList list)
        {
            return list?.Cast<object>().Select(item => item is T value ? value : (T)Convert.ChangeType(item, typeof(T))).ToArray();
        }

        public static object ConvertToJsArray(this IEnumerable list)
        {
            object[] items = list.Cast<object>().ToArray();
            if (ScriptEngine.Current is not { } engine)
            {
                return items;
            }

            dynamic array = engine.Evaluate("[]");
            foreach (object item in items)
            {
                array.push(item);
            }
            return array;
        }
    }
}

namespace Calvalor.Scripting.SDKCore.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>A script's undefined becomes null; every other value is handed on as it is.</summary>
        public static object? ToCSharpCompatibleObject(this object? value)
        {
            return value is Undefined ? null : value;
        }
    }
}
