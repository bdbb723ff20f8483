/*
 * Exposes a COM-side list of code definitions to scripts as plain strings, reading Count and
 * fetching entries by index through named calls on the wrapped instance. Enumeration takes Count
 * once, then walks indices 1 to Count and yields each string that Item returns.
 */
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class ListCodeDefinitions : COMInstanceObject, IAsyncEnumerable<string>
    {
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public ListCodeDefinitions(object instance) : base(instance, true) { }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Task<int> Count => Task.FromResult(InvokePropertyGet<int>("Count"));

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> Item(int index) => InvokeFunction<string>(new object[] { index }, "Item");

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async IAsyncEnumerator<string> GetAsyncEnumerator(System.Threading.CancellationToken cancellationToken = default)
        {
            var count = await Count;
            for (int i = 1; i <= count; i++)
            {
                // Stops quietly between items when cancelled. The token is not passed to Item, so
                // a fetch already in progress is not interrupted.
                if (cancellationToken.IsCancellationRequested)
                    break;

                yield return await Item(i);
            }
        }
    }
}
