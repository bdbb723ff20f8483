// Stand-in for the scripting host's SDK core API: interfaces the SDK libraries implement or take.
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;

namespace Calvalor.Scripting.SDKCore.Interfaces
{
    /// <summary>A type whose values name the types a generic script method may be bound with.</summary>
    public interface IGenericExtendsTypesHost
    {
    }

    /// <summary>A host object that the script instance wrapping it is bound to.</summary>
    public interface ITypeScriptInstanceBindable
    {
        void BindTypeScriptInstance(IScriptObject? instance);
    }

    /// <summary>A value that reaches scripts as a JavaScript object.</summary>
    public interface ISupportConvertToJavaScriptObject
    {
        IJavaScriptObject ToJavaScriptObject();
    }

    /// <summary>What a running engine's host data offers to build JavaScript objects from host objects.</summary>
    public interface IScriptEngineJavaScriptObjectConstructor
    {
        IJavaScriptObject ConstructJsObject(string typeName, string sdkName, object source);
    }

    /// <summary>An object of the host that is reached late-bound, by member name.</summary>
    public interface IDispatch
    {
    }
}
