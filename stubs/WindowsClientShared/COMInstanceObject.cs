// Stand-in for the CRM client's COM wrapper base: late-bound calls by member name (the caller's
// name by default) on the wrapped object through reflection, which is also how a real COM object
// is reached. A returned object is wrapped in wrapper T through T's (object) constructor; the
// Safe forms answer default when nothing is wrapped.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Calvalor.Scripting.SDKCore.COM;

namespace combitCRM.SDK.WindowsClient.Shared.Internal.COM
{
    public abstract class COMInstanceObjectBase
    {
        protected object comInstance;

        public object COMInstance => comInstance;
    }

    public abstract class COMInstanceObject : COMInstanceObjectBase, IDisposable
    {
        private readonly bool isOwnerOfInstance;

        protected COMInstanceObject(object instance, bool isOwnerOfInstance)
        {
            comInstance = instance;
            this.isOwnerOfInstance = isOwnerOfInstance;
        }

        /// <summary>The client's version, handed on to every wrapper created from this one.</summary>
        protected CRMVersion InternalVersion { get; private set; }

        protected void SetInternalVersion(CRMVersion version) => InternalVersion = version;

        protected T InvokePropertyGet<T>([CallerMemberName] string propertyName = null) =>
            ConvertResult<T>(Invoke(propertyName, BindingFlags.GetProperty, new object[0]));

        protected T InvokePropertyGetSafe<T>([CallerMemberName] string propertyName = null) =>
            comInstance == null ? default : InvokePropertyGet<T>(propertyName);

        protected void InvokePropertySet(object value, [CallerMemberName] string propertyName = null) =>
            Invoke(propertyName, BindingFlags.SetProperty, new[] { value });

        protected void InvokePropertySetSafe(object value, [CallerMemberName] string propertyName = null)
        {
            if (comInstance != null)
            {
                InvokePropertySet(value, propertyName);
            }
        }

        protected T InvokePropertyGetInstance<T>([CallerMemberName] string propertyName = null) =>
            Wrap<T>(Invoke(propertyName, BindingFlags.GetProperty, new object[0]));

        protected T InvokePropertyGetInstanceSafe<T>([CallerMemberName] string propertyName = null) =>
            comInstance == null ? default : InvokePropertyGetInstance<T>(propertyName);

        protected T InvokeFunctionNoParam<T>([CallerMemberName] string functionName = null) =>
            InvokeFunction<T>(new object[0], functionName);

        protected T InvokeFunction<T>(object[] args, [CallerMemberName] string functionName = null) =>
            ConvertResult<T>(Invoke(functionName, BindingFlags.InvokeMethod, args));

        protected T InvokeFunction<T>(object arg1, [Optional] object arg2, [Optional] object arg3, [Optional] object arg4,
            [Optional] object arg5, [Optional] object arg6, [Optional] object arg7, [Optional] object arg8,
            [Optional] object arg9, [Optional] object arg10, [CallerMemberName] string functionName = null) =>
            InvokeFunction<T>(Given(functionName, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10), functionName);

        /// <summary>Arguments that the modifiers mark as by reference come back changed in args.</summary>
        protected T InvokeFunction<T>(ref object[] args, ParameterModifier modifiers, [CallerMemberName] string functionName = null) =>
            ConvertResult<T>(Invoke(functionName, BindingFlags.InvokeMethod, args, modifiers));

        protected T InvokeFunctionNoParamGetInstance<T>([CallerMemberName] string functionName = null) =>
            InvokeFunctionGetInstance<T>(new object[0], functionName);

        protected T InvokeFunctionGetInstance<T>(object[] args, [CallerMemberName] string functionName = null) =>
            Wrap<T>(Invoke(functionName, BindingFlags.InvokeMethod, args));

        protected T InvokeFunctionGetInstance<T>(object arg1, [Optional] object arg2, [Optional] object arg3, [Optional] object arg4,
            [Optional] object arg5, [Optional] object arg6, [Optional] object arg7, [Optional] object arg8,
            [Optional] object arg9, [Optional] object arg10, [CallerMemberName] string functionName = null) =>
            InvokeFunctionGetInstance<T>(Given(functionName, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10), functionName);

        protected void InvokeActionNoParam([CallerMemberName] string actionName = null) =>
            InvokeAction(new object[0], actionName);

        protected void InvokeAction(object[] args, [CallerMemberName] string actionName = null) =>
            Invoke(actionName, BindingFlags.InvokeMethod, args);

        protected void InvokeAction(object arg1, [Optional] object arg2, [Optional] object arg3, [Optional] object arg4,
            [Optional] object arg5, [Optional] object arg6, [Optional] object arg7, [Optional] object arg8,
            [Optional] object arg9, [Optional] object arg10, [CallerMemberName] string actionName = null) =>
            InvokeAction(Given(actionName, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10), actionName);

        /// <summary>The arguments given; a last one that repeats the member's name names the member and is not passed.</summary>
        private static object[] Given(string memberName, params object[] args)
        {
            List<object> given = args.Where(arg => arg != Type.Missing).ToList();
            if (given.Count > 1 && given[given.Count - 1] as string == memberName)
            {
                given.RemoveAt(given.Count - 1);
            }
            return given.ToArray();
        }

        private object Invoke(string memberName, BindingFlags flags, object[] args, ParameterModifier? modifiers = null)
        {
            if (comInstance == null)
            {
                throw new InvalidOperationException($"'{memberName}' cannot be reached: no object is wrapped.");
            }

            try
            {
                return comInstance.GetType().InvokeMember(memberName, flags | BindingFlags.Public | BindingFlags.Instance,
                    null, comInstance, args, modifiers.HasValue ? new[] { modifiers.Value } : null, null, null);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }

        private T ConvertResult<T>(object result)
        {
            if (result == null || result is DBNull)
            {
                return default;
            }
            if (typeof(COMInstanceObject).IsAssignableFrom(typeof(T)) && result is not T)
            {
                return Wrap<T>(result);
            }

            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return result is T value ? value : (T)Convert.ChangeType(result, target);
        }

        private T Wrap<T>(object result)
        {
            if (result == null)
            {
                return default;
            }

            var wrapper = MarshalHelper.Wrap<T>(result);
            (wrapper as COMInstanceObject)?.SetInternalVersion(InternalVersion);
            return wrapper;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (isOwnerOfInstance)
            {
                (comInstance as IDisposable)?.Dispose();
            }
            comInstance = null;
        }
    }
}
