// Stand-in for the scripting host's SDK core API: hands byte arrays to scripts as typed arrays,
// which only a running script engine can make.
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;

namespace Calvalor.Scripting.SDKCore.Helper
{
    public static class JsConvertHelper
    {
        public static ITypedArray<byte> ToJsTypedArray(this byte[] bytes)
        {
            if (ScriptEngine.Current is not { } engine)
            {
                throw new InvalidOperationException("A typed array needs a running script engine.");
            }

            var array = (ITypedArray<byte>)((dynamic)engine.Script.Uint8Array)(bytes.Length);
            array.WriteBytes(bytes, 0, (ulong)bytes.Length, 0);
            return array;
        }
    }
}
