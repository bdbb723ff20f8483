using System;
using System.Collections.Generic;

namespace calvalor.SDK.Shared.Core
{
    /// <summary>
    /// Zugriff auf die Parameter, die der Host einer SDK-Factory übergibt.
    /// </summary>
    public static class ParameterExtensions
    {
        /// <summary>
        /// Liefert den Parameter unter dem Schlüssel; fehlt er oder ist er null, wird ein Fehler mit dem Namen des SDK ausgelöst.
        /// </summary>
        public static object GetRequiredObject(this Dictionary<string, object> parameters, string key, string sdkName)
        {
            if (parameters != null && parameters.TryGetValue(key, out var value) && value != null)
            {
                return value;
            }

            throw new KeyNotFoundException($"Der Parameter '{key}' wird von '{sdkName}' benötigt, wurde aber nicht übergeben.");
        }
    }
}
