// Stand-in for the CRM client's COM wrapper base: a wrapper over a dispatch object that the host
// hands in, reached like any other wrapped object.
using Calvalor.Scripting.SDKCore.Interfaces;

namespace combitCRM.SDK.WindowsClient.Shared.Internal.COM
{
    public abstract class DispatchObject : COMInstanceObject
    {
        protected DispatchObject(IDispatch dispatch) : base(dispatch, false)
        {
        }
    }
}
