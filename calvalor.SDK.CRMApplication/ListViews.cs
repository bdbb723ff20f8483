/*
 * Wraps a COM-backed collection of View objects and exposes its count, its active view, lookups by
 * index, name or tag ID, and close operations, each routed through the base class's invoke
 * helpers. The members return Tasks, but every call runs synchronously before its Task is
 * returned. The async enumerator builds on Count and Item and walks the indices starting at 1.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using System;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Passing false to Obsolete makes each use a warning rather than an error, so existing scripts
    /// keep building.
    /// </summary>
    [SDKClass(SDKInitializationType = SDKInitializationType.PreInitialized, Idempotent = true, SDKAvailability = SDKAvailability.Always)]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class ListViews : COMInstanceObject, IAsyncEnumerable<View>
    {
        [SDKIgnore]
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public ListViews(object instance) : base(instance, true) { }
		
        /// <summary>
        /// Task.FromResult means the property read happens at access time and the task comes back
        /// already completed, so an exception from the read is thrown directly to the caller.
        /// </summary>
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<int> Count { get => Task.FromResult(InvokePropertyGet<int>()); }
		
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<View> ActiveView { get => Task.FromResult(InvokePropertyGetInstance<View>()); }

        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> CloseActiveView() { return InvokeFunctionNoParam<bool>(); }

        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> CloseView(int index) { return InvokeFunction<bool>(new object[] { index }); }

        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<View> Item(int index) { return InvokeFunctionGetInstance<View>(new object[] { index }); }

        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<View> ItemByName(string viewName) { return InvokeFunctionGetInstance<View>((object)viewName); }

        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<View> ItemByTagID(string tagId) { return InvokeFunctionGetInstance<View>((object)tagId); }

        /// <summary>
        /// Yields the views one by one through Item, and each await completes immediately because
        /// Item finishes synchronously.
        /// </summary>
        [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async IAsyncEnumerator<View> GetAsyncEnumerator(CancellationToken cancellationToken = default) {
			// Indexing starts at 1 and the loop runs while i <= count, so the bound is inclusive.
			int i = 1;
			// Count is read once, so views opened or closed during enumeration do not move the
			// bound; if a view closes midway, the last Item index may no longer exist.
			int count = await Count;
			while (i <= count) {
				// Cancellation ends the sequence quietly without throwing
				// OperationCanceledException, and it is checked only between items.
				if (cancellationToken.IsCancellationRequested) break;
				// With a count of 3 this yields Item(1), Item(2) and Item(3); with a count of 0 it
				// yields nothing.
				yield return await Item(i);
				i++;
			}
        }

	}
}
