/*
 * Supplies the scripting SDK's entry points: BuildInto passes the receiver to the global
 * host-class and enum-class steps in that order, while AppendModuleContext adds module-level host
 * types into the caller's map.
 */
using calvalor.SDK.Shared.Enums;
using Calvalor.Scripting.SDKCore.Factory;
using Microsoft.ClearScript;
using System.Collections.Generic;

namespace calvalor.SDK.Shared.Factory
{
    public class SDKFactory : ISDKFactory, IModuleSDKFactory
    {
        public static void BuildInto(
            ISDKReceiver receiver,
            Dictionary<string, object> parameters)
        {
            AddGlobalSDKHostClasses(receiver);
            AddGlobalSDKEnumClasses(receiver);
        }

        public static void AppendModuleContext(
            IDictionary<string, object?> map,
            Dictionary<string, object> parameters)
        {
            AppendModuleHostTypeMap(map);
        }

        private static void AddGlobalSDKHostClasses(
            ISDKReceiver receiver)
        {
        }

        private static void AddGlobalSDKEnumClasses(
            ISDKReceiver receiver)
        {
        }

        private static IDictionary<string, object?> AppendModuleHostTypeMap(IDictionary<string, object?>? map = null)
        {
            // A null map gets a fresh dictionary, which only the return value reaches.
            map ??= new Dictionary<string, object?>();

            // Overwrites any existing "CLType_Type" entry with a ClearScript host type, through
            // which module scripts reach CLType's static members.
            map["CLType_Type"] = typeof(CLType).ToHostType();

            return map;
        }
    }
}
