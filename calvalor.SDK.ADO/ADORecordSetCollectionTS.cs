/*
 * Exposes a record-set collection to scripts. The wrapper holds the collection given to its
 * internal constructor and hands out each element as an ADORecordSetTS, through both plain and
 * async enumeration. Disposing the wrapper passes straight through to the held collection.
 */
using Microsoft.ClearScript;

using System.Collections;

using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using Calvalor.Scripting.SDKCore.Helper;

namespace calvalor.SDK.ADO
{
	[SDKClass("ADORecordSetCollection", SDKAvailability.Everywhere, true, true)]
	public class ADORecordSetCollectionTS : IDisposable, IEnumerable<ADORecordSetTS>, IAsyncEnumerable<ADORecordSetTS>
	{
		/* ----------------------------------------------------------------------------
		 * Eigenschaften
		 * ---------------------------------------------------------------------------- */
		internal readonly Calvalor.ADO.ADORecordSetCollection Instance;
		
		/* ----------------------------------------------------------------------------
		 * Konstruktoren
		 * ---------------------------------------------------------------------------- */
		internal ADORecordSetCollectionTS(Calvalor.ADO.ADORecordSetCollection recordSetCollection)
		{
			/* - - - - - - - - - - - - - - - >
			 * Wichtige Informationen:
			 * Alle nachfolgenden Constructoren sind dringend notwendig
			 * - - - - - - - - - - - - - - - >
			 */
			this.Instance = recordSetCollection;
		}
		
		/* ----------------------------------------------------------------------------
		 * Methoden >  für JavaScript > IEnumerable<ADORecordSetTS>
		 * ---------------------------------------------------------------------------- */
		public async IAsyncEnumerator<ADORecordSetTS> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			// The async iterator never awaits, so each element comes synchronously from the held
			// collection's enumerator, and the yield converts it to ADORecordSetTS.
			foreach (var recordSet in this.Instance)
			{
				yield return recordSet;
			}
		}
		public IEnumerator<ADORecordSetTS> GetEnumerator()
		{
			// Enumeration is lazy: the held collection is walked only as far as the script
			// advances.
			foreach (var recordSet in this.Instance)
			{
				yield return recordSet;
			}
		}
		
		/* ---------------------------------------------------------------------------- */
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator reuses the typed iterator, so both paths yield the same
			// sequence.
			return this.GetEnumerator();
		}
		
		
		
		/* ----------------------------------------------------------------------------
		 * Methoden
		 * ---------------------------------------------------------------------------- */
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link dispose} ersetzt wurde.")]
		public void Dispose()
		{
			this.dispose();
		}
		/// <summary>
		/// Disposes the held collection; the capitalized Dispose forwards here, so both names share
		/// this one path.
		/// </summary>
		public void dispose()
		{
			this.Instance.Dispose();
		}
	}
}
