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
            return Wrap<T>(Activator.CreateInstance(type));
        }

        /// <summary>Wraps an object in T through T's constructor that takes it, further parameters at their defaults.</summary>
        public static T Wrap<T>(object instance)
        {
            ConstructorInfo constructor = typeof(T).GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .First(c => c.GetParameters().FirstOrDefault()?.ParameterType == typeof(object) && c.GetParameters().Skip(1).All(p => p.IsOptional));
            return (T)constructor.Invoke(new[] { instance }.Concat(constructor.GetParameters().Skip(1).Select(p => p.DefaultValue)).ToArray());
        }
    }
}
