/*
 * Wraps a COM-side address list for scripts, and each member forwards to a named call on the
 * wrapped instance. A member either reads a property, calls a function returning a string, or
 * calls a function whose result comes back wrapped as an AddressInfo. Entries can be looked up by
 * position, name or ID, and two country-code conversions sit beside them. Enumeration reads Count
 * once, then fetches each entry with Item by 1-based index.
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
    public class ListAddressInfos : COMInstanceObject, IAsyncEnumerable<AddressInfo>
    {
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public ListAddressInfos(object instance) : base(instance, true) { }

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Task<int> Count => Task.FromResult(InvokePropertyGet<int>("Count"));
        
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public string DefaultISOCountry => InvokePropertyGet<string>("DefaultISOCountry");

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<AddressInfo> Item(int index) => InvokeFunctionGetInstance<AddressInfo>(new object[] { index }, "Item");
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<AddressInfo> ItemByName(string name) => InvokeFunctionGetInstance<AddressInfo>(new object[] { name }, "ItemByName");
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<AddressInfo> ItemByID(string id) => InvokeFunctionGetInstance<AddressInfo>(new object[] { id }, "ItemByID");
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> GetISOCountryFromUserCountryCode(string countryCode) => InvokeFunction<string>(new object[] { countryCode }, "GetISOCountryFromUserCountryCode");
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async Task<string> GetUserCountryCodesFromISOCountry(string countryCode) => InvokeFunction<string>(new object[] { countryCode }, "GetUserCountryCodesFromISOCountry");


        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async IAsyncEnumerator<AddressInfo> GetAsyncEnumerator(System.Threading.CancellationToken cancellationToken = default)
        {
            // Count is read once before the loop, so the loop bound does not follow entries added
            // or removed on the COM side during enumeration.
            var count = await Count;
            // Indices run from 1 through count, so a count of 3 fetches Item(1), Item(2) and
            // Item(3). A count of 0 or less yields nothing.
            for (int i = 1; i <= count; i++)
            {
                // Cancellation is checked before each fetch and ends the sequence quietly, without
                // throwing.
                if(cancellationToken.IsCancellationRequested)
                    break;

                yield return await Item(i);
            }
        }
    }
}
