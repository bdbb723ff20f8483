/*
 * Wraps a COM-side list of user-defined company information entries and hands each back as a
 * CompanyInfoUserDefinedItem built from the COM result. Items can be fetched by position or by
 * name, or streamed with await foreach. Enumeration reads Count once, then requests Item for each
 * 1-based index until Count is reached or cancellation is seen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.CRMApplication
{
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class ListCompanyInfoUserDefined : COMInstanceObject, IAsyncEnumerable<CompanyInfoUserDefinedItem>
    {
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public ListCompanyInfoUserDefined(object instance) : base(instance, true) { }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Task<int> Count => Task.FromResult(InvokePropertyGet<int>("Count"));

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<CompanyInfoUserDefinedItem> Item(int index) => InvokeFunctionGetInstance<CompanyInfoUserDefinedItem>(new object[] { index }, "Item");

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<CompanyInfoUserDefinedItem> ItemByName(string name) => InvokeFunctionGetInstance<CompanyInfoUserDefinedItem>(new object[] { name }, "ItemByName");

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async IAsyncEnumerator<CompanyInfoUserDefinedItem> GetAsyncEnumerator(System.Threading.CancellationToken cancellationToken = default)
        {
            // For a count of 2, the loop below requests Item(1) and then Item(2). With a count of
            // 0 it yields nothing.
            var count = await Count;
            for (int i = 1; i <= count; i++)
            {
                // The token is checked only here and is not passed to Item.
                if (cancellationToken.IsCancellationRequested)
                    break;

                yield return await Item(i);
            }
        }
    }
}
