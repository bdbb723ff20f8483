/*
 * Turns a client collection into an async sequence: enumeration reads Count once, then fetches
 * items 1 through Count with one call each, and ends quietly without an exception once the token
 * is cancelled. Count and Item do their work synchronously and only wrap the result in a task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication.Base
{
    /// <summary>
    /// Collection of the client whose items are fetched one at a time by 1-based index.
    /// </summary>
    public abstract class COMList<T> : COMInstanceObject, IAsyncEnumerable<T>
    {
        protected COMList(object instance) : base(instance, true) { }

        public Task<int> Count => Task.FromResult(InvokePropertyGet<int>("Count"));

        public async Task<T> Item(int index) => InvokeFunctionGetInstance<T>(new object[] { index }, "Item");

        public async IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default)
        {
            var count = await Count;
            for (int i = 1; i <= count && !cancellationToken.IsCancellationRequested; i++)
            {
                yield return await Item(i);
            }
        }
    }
}
