// Stand-in for the scripting host's SDK core API: binds a generic method, named as a string,
// with the type that a script enum key names, and invokes it.
using System.Reflection;
using Calvalor.Scripting.SDKCore.Interfaces;

namespace Calvalor.Scripting.SDKCore.Provider
{
    public static class GenericTypeScriptProvider
    {
        public static object? ExecuteGenericMethodFromTS(object target, string methodName, string[] typeArgsAsKeys, params object[] args)
        {
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != methodName || !method.IsGenericMethodDefinition ||
                    method.GetGenericArguments().Length != typeArgsAsKeys.Length || parameters.Length != args.Length ||
                    parameters.Where((p, i) => args[i] != null && !p.ParameterType.IsInstanceOfType(args[i])).Any())
                {
                    continue;
                }

                Type[] typeArguments = method.GetGenericArguments()
                    .Select((argument, i) => ResolveType(method, argument.Name, typeArgsAsKeys[i])).ToArray();
                try
                {
                    return method.MakeGenericMethod(typeArguments).Invoke(target, args);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
            }

            throw new MissingMethodException(target.GetType().Name, methodName);
        }

        /// <summary>
        /// The [SDKGenericMethodParam] of the generic parameter names the host type; the key's
        /// position among the host's values is the position of its type in GetAllowedTypes().
        /// </summary>
        private static Type ResolveType(MethodInfo method, string parameterName, string key)
        {
            Type host = method.GetCustomAttributes<SDKGenericMethodParamAttribute>()
                .First(attribute => attribute.Name == parameterName).HostType;
            if (!typeof(IGenericExtendsTypesHost).IsAssignableFrom(host))
            {
                throw new ArgumentException(host.Name + " names no types");
            }

            List<EnumStringBase> values = host.GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(property => property.PropertyType == host)
                .Select(property => (EnumStringBase)property.GetValue(null)).Distinct().ToList();
            var allowedTypes = (Type[])host.GetMethod("GetAllowedTypes", BindingFlags.Public | BindingFlags.Static)!.Invoke(null, null);
            int index = values.FindIndex(value => value.key == key);
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(key), key, "Unknown type key of " + host.Name);
            }

            return allowedTypes[index];
        }
    }
}
