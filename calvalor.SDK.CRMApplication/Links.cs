using System;
using Serilog;
using Calvalor.Scripting.SDKCore;

using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
	/// <summary>
	/// In der Collection sind alle Einträge enthalten. Diese Collection wird in Kontextmenüs benötigt, die aktivierbare Einträge anzeigen.
	/// </summary>
	[SDKClass(null, null, Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.Instance, Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Public, true, true, null, false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class Links: combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject, System.Collections.Generic.IAsyncEnumerable<Link>
    {
        /// <summary>
        /// Wraps an existing client collection. Count and items are always read from the client,
        /// not cached here.
        /// </summary>
        [SDKIgnore()]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Links(object instance) : base(instance, true)
        {
        }

        #region Properties
        /// <summary>
		/// [Readonly] Anzahl der Links in der Collection.
		/// </summary>
		/// <value>Count</value>
		/// <returns>type int</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public System.Threading.Tasks.Task<int> Count
		{
			get
			{
				// Read synchronously when the property is accessed. Exceptions are thrown
				// directly, not stored in the Task.
				return System.Threading.Tasks.Task.FromResult(InvokePropertyGet<int>("Count")); 
			}
		}
        #endregion

        #region Methods
        /// <summary>
		/// Fügt der Collection ein oder mehrere Links hinzu.
		/// </summary>
		/// <param name="link">type Link. Link der für den Kontextmenüeintrag verwendet werden soll.</param>
		/// <returns>bool (Liefert True, wenn der Kontextmenüeintrag zur Collection hinzugefügt wurde)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> Add(Link link)
		{
			// Only the wrapped COM object is handed to the client. A null link throws here before
			// the client is called.
			return InvokeFunction<bool>(new object[] {link.COMInstance}, "Add");
		}
		/// <summary>
		/// liefert einen Link aus der Collection zurück. 
		/// </summary>
		/// <param name="index">type int. Parameter ist ein Ganzzahlwert mit der der gewünschte Eintrag angesprochen werden kann</param>
		/// <returns>Link (liefert einen Link aus der Collection)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<Link> Item(int index)
		{
			// The index is passed through unchanged. The enumerator below calls this with 1
			// through Count, so it treats items as one-based.
			return InvokeFunctionGetInstance<Link>(new object[] {index}, "Item");
		}
		/// <summary>
		/// Eine neue, leere Instanz von einem kompletten Kontextmenüeintrag anlegen.
		/// </summary>
		/// <returns>Link ( eine neue, leere Instanz vom Typ Link)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<Link> NewLink()
		{
			// Each call asks the client for a fresh Link.
			return InvokeFunctionNoParamGetInstance<Link>("NewLink");
		}
		/// <summary>
		/// Entfernt einen Link aus der Collection.
		/// </summary>
		/// <param name="index">type int (Index des zu entfernenden Eintrags)</param>
		/// <returns>bool (Liefert True, wenn der Link aus der Collection entfernt wurde)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> Remove(int index)
		{
			// The index is passed through unchanged with no range check here.
			return InvokeFunction<bool>(new object[] {index}, "Remove");
		}
        #endregion
        
        /// <summary>
        /// Lets scripts use await foreach. Each step makes one COM call.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async System.Collections.Generic.IAsyncEnumerator<Link> GetAsyncEnumerator(System.Threading.CancellationToken cancellationToken = default)
        {
           // Count is read once. Links added or removed during the loop do not change the number
           // of steps.
           int count = await Count;
           // Runs from 1 to count inclusive. For example, Count 3 gives Item(1), Item(2), Item(3);
           // Count 0 yields nothing.
           for (int i = 1; i <= count; i++)
           {
              // Checked before each item. Cancelling ends the loop quietly, without throwing
              // OperationCanceledException.
              if (cancellationToken.IsCancellationRequested) break;
              yield return await this.Item(i);
           }
        }
    }
}
