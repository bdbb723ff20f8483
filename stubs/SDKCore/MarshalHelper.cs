// Stand-in for the scripting host's SDK core API: finds the running object of a program by its
// ProgId. There is no COM here: the class whose [ProgId] (or full name) fits is created and
// wrapped in T through T's (object) constructor.
using System.Reflection;
using System.Runtime.InteropServices;

namespace Calvalor.Scripting.SDKCore.COM
{
    public static class MarshalHelper
    {
        public static T GetActiveObject<T>(string progId)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(assembly => assembly.GetTypes())
                .FirstOrDefault(t => t.GetCustomAttribute<ProgIdAttribute>()?.Value == progId || t.FullName == progId)
                ?? throw new COMException($"No running object is registered as '{progId}'.");
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.OptionalParamBinding,
                null, new[] { Activator.CreateInstance(type) }, null);
        }
    }
}
