/*
 * Exposes the category list of a wrapped object as an async-enumerable set of Category wrappers.
 * It offers a count, adding, lookup by position or name, and removal by position. Each of these is
 * forwarded as one base-class call with its argument packed into an object array. Enumeration is
 * built on Count and Item, visiting positions 1 through the count. Unlike the attendee list, there
 * is no removal by name.
 */
using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication;

[SDKClass(type: Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.ByExecutionContext, Availability: Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Calvalor)]
[Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
public class Categories
    : combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject,
    IAsyncEnumerable<Category>
{
    #region Ctor

    /// <summary>
    /// Constructor of the Categories class.
    /// </summary>
    [SDKIgnore]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public Categories(object instance)
        : base(instance, true)
    {
    }

    #endregion //Ctor
    #region Standard Members

    /// <summary>
    /// Wrapped in Task.FromResult only to give it an awaitable shape; the count is read
    /// synchronously at the moment the property is touched.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public  Task<int> Count => Task.FromResult(InvokePropertyGet<int>());

    /// <summary>
    /// The async modifier without await turns a failure inside InvokeFunction into a faulted task
    /// instead of an immediate throw.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Add(string name)
    {
        return InvokeFunction<bool>(new object[] { name });
    }

    /// <summary>
    /// The enumerator asks for positions starting at 1; any other index goes to the base call
    /// unvalidated.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<Category> Item(int index)
    {
        return InvokeFunctionGetInstance<Category>(new object[] { index });
    }

    /// <summary>
    /// Returns a Category wrapper over whatever the name lookup yields; what happens for an unknown
    /// name is decided below this class.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<Category> ItemByName(string name)
    {
        return InvokeFunctionGetInstance<Category>(new object[] { name });
    }

    /// <summary>
    /// Removal is by position only, so removing by name means first finding the position, for
    /// example by counting while enumerating and comparing Category.Name.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Remove(int index)
    {
        return InvokeFunction<bool>(new object[] { index });
    }

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public async IAsyncEnumerator<Category> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        // The count is fixed at the start, and removing items inside an await foreach shifts later
        // positions. With 4 categories, removing position 2 while at item 2 makes the loop skip
        // the old third item. It then requests position 4 after the list holds only 3.
        for (int i = 1, count = await Count; i <= count; i++)
        {
            // Checked once per item, before it is fetched; cancelling ends the sequence without an
            // exception.
            if(cancellationToken.IsCancellationRequested)
                break;
            yield return await Item(i);
        } 
    }
    #endregion //Standard Members
}
