// Stand-in for the scripting host's SDK core API: the factory contracts each SDK library's
// Factory/SDKFactory fulfils, and the map helper that stores an object under its script name.
using System.Reflection;

namespace Calvalor.Scripting.SDKCore.Factory
{
    /// <summary>Receives what a factory registers globally.</summary>
    public interface ISDKReceiver
    {
    }

    public interface ISDKFactory
    {
    }

    public interface IModuleSDKFactory
    {
        /// <summary>Stores the object under the name its [SDKClass] attribute gives, else its type name.</summary>
        public static void AddMappedObject(IDictionary<string, object> map, object value)
        {
            var attribute = value.GetType().GetCustomAttribute<SDKClassAttribute>();
            map[attribute?.Name ?? value.GetType().Name] = value;
        }
    }
}
