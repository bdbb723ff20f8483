/*
 * Presents the attendee list of a wrapped object as an async-enumerable collection of Attendee
 * wrappers. Its counting, lookup, add and remove members each forward to a single base-class call,
 * with the argument packed into an object array. Lookups wrap their result as Attendee instances.
 * Enumeration is built on Count and Item, walking positions from 1 up to the count, so await
 * foreach works over the list. No member awaits real asynchronous work, so every call runs
 * synchronously on the caller's thread.
 */
using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication;

[SDKClass(type: Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.ByExecutionContext, Availability: Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Calvalor)]
[Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
public class Attendees
    : combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject,
    IAsyncEnumerable<Attendee>
{
    #region Ctor

    /// <summary>
    /// Constructor of the Attendees class.
    /// </summary>
    [SDKIgnore]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public Attendees(object instance)
        : base(instance, true)
    {
    }

    #endregion //Ctor
    #region Standard Members

    /// <summary>
    /// Task.FromResult means the underlying read runs when the getter is evaluated, not when the
    /// task is awaited, and it is fetched again on each access.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public  Task<int> Count => Task.FromResult(InvokePropertyGet<int>());

    /// <summary>
    /// Marked async without any await, so it runs synchronously and returns a completed task. An
    /// exception from InvokeFunction is stored in that task and surfaces only when the caller
    /// awaits it.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Add(string name)
    {
        return InvokeFunction<bool>(new object[] { name });
    }

    /// <summary>
    /// The index is passed on as given, with no range check here; GetAsyncEnumerator calls this
    /// with 1-based positions.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<Attendee> Item(int index)
    {
        return InvokeFunctionGetInstance<Attendee>(new object[] { index });
    }

    /// <summary>
    /// Looks up by name instead of position; the name reaches the base call without any check, null
    /// included.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<Attendee> ItemByName(string name)
    {
        return InvokeFunctionGetInstance<Attendee>(new object[] { name });
    }

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Remove(int index)
    {
        return InvokeFunction<bool>(new object[] { index });
    }

    /// <summary>
    /// Same shape as Remove but keyed by a string. The two differ only in member name and argument
    /// type, so which underlying function runs is resolved inside the base class.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> RemoveByName(string name)
    {
        return InvokeFunction<bool>(new object[] { name });
    }

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async IAsyncEnumerator<Attendee> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        // Count is read once before the loop, so adds or removes during enumeration are not seen.
        // With a count of 3 this still requests Item(1), Item(2) and Item(3) even if an entry was
        // removed after the first. A count of 0 yields nothing.
        for (int i = 1, count = await Count; i <= count; i++)
        {
            // Cancellation is checked before each item and ends the sequence quietly instead of
            // throwing OperationCanceledException. A cancelled walk therefore looks the same to
            // the caller as a finished one.
            if(cancellationToken.IsCancellationRequested)
                break;
            yield return await Item(i);
        } 
    }
    #endregion //Standard Members
}
