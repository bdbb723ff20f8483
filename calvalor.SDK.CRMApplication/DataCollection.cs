using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication;

/// <summary>
/// Wraps a cursor-style COM collection: the Move methods and CurrentItem all share one position
/// held by this object.
/// </summary>
[SDKClass(InitializationType = SDKInitializationType.ShadowStateKeepAlive)]
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
public class DataCollection : COMInstanceObject, IAsyncEnumerable<DataItem>
{
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public DataCollection(object instance) : base(instance, true)
    {

    }

    /// <summary>
    /// The value is read when the property is accessed; the Task only wraps that finished result.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public Task<int> Count => Task.FromResult(InvokePropertyGet<int>(nameof(Count)));

    /// <summary>
    /// Each access returns the item at the current position, so the result depends on the most
    /// recent Move call.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public Task<DataItem> CurrentItem => Task.FromResult(InvokeFunctionNoParamGetInstance<DataItem>(nameof(CurrentItem)));

    /// <summary>
    /// Subsequently (re)position this object to the first element of the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="Boolean"/> value indicating whether the new position refers to
    /// a data item.
    /// </returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async Task<bool> MoveFirst() => InvokeFunctionNoParam<bool>(nameof(MoveFirst));

    /// <summary>
    /// Subsequently (re)position this object to the last element of the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="Boolean"/> value indicating whether the new position refers to
    /// a data item.
    /// </returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async Task<bool> MoveLast() => InvokeFunctionNoParam<bool>(nameof(MoveLast));

    /// <summary>
    /// Subsequently (re)position this object to the element following the current
    /// element within the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="Boolean"/> value indicating whether the new position refers to
    /// a data item.
    /// </returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async Task<bool> MoveNext() => InvokeFunctionNoParam<bool>(nameof(MoveNext));

    /// <summary>
    /// Subsequently (re)position this object to the element preceding the current
    /// element within the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="Boolean"/> value indicating whether the new position refers to
    /// a data item.
    /// </returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async Task<bool> MovePrevious() => InvokeFunctionNoParam<bool>(nameof(MovePrevious));

    /// <summary>
    /// Enumeration drives this collection's own cursor, so two enumerations running at once, or
    /// Move calls made during one, shift each other's position. An empty collection yields nothing
    /// and skips the final reset.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async IAsyncEnumerator<DataItem> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        if (!await MoveFirst())
            yield break;

        // Cancellation is checked only before each item and ends the loop without throwing; the
        // reset below still runs.
        while (!cancellationToken.IsCancellationRequested)
        {
            // The item is handed out before advancing, so the cursor still points at it while the
            // consumer handles it. If the consumer stops early, the code after this loop does not
            // run and the cursor stays where it stopped.
            yield return await CurrentItem;
            if (!await MoveNext())
                break;
        }
        // Pop back to first element
        await MoveFirst();
    }
}
