/*
 * Wraps a record set for scripts and turns its cursor-based navigation into properties, move
 * methods and enumeration. The wrapped set keeps one current position: moveFirst, moveLast,
 * moveNext and movePrevious shift it, currentRecord reads the record there, and both enumerators
 * drive that same position through moveFirst and moveNext. Each capitalized member forwards to its
 * lowercase twin, and only the lowercase members talk to the wrapped set. Results that are records
 * or record sets come back wrapped through implicit conversions.
 */
using Microsoft.ClearScript;

using System.Collections;

using Calvalor.ADO;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using Calvalor.Scripting.SDKCore.Helper;
using Calvalor.Scripting.SDKCore.Provider;

namespace calvalor.SDK.ADO
{
	[SDKClass("ADORecordSet", SDKAvailability.Everywhere, true, true)]
	public class ADORecordSetTS : IDisposable, IEnumerable<ADORecordTS>, IAsyncEnumerable<ADORecordTS>
	{
		/* ----------------------------------------------------------------------------
		 * Eigenschaften
		 * ---------------------------------------------------------------------------- */
		private ADORecordSet instance;
		/// <summary>
		/// SDKIgnore keeps the raw set off the script surface, while C# code can still reach it
		/// through this public property.
		/// </summary>
		[SDKIgnore]
		public ADORecordSet Instance { get { return this.instance; } }
		
		
		/* ----------------------------------------------------------------------------
		 * Konstruktoren
		 * ---------------------------------------------------------------------------- */
		internal ADORecordSetTS(ADORecordSet recordSet)
		{
			this.instance = recordSet;
		}
		
		
		/* ----------------------------------------------------------------------------
		 * Converter
		 * ---------------------------------------------------------------------------- */
		public static implicit operator ADORecordSetTS(ADORecordSet? instance)
		{
			// A null set converts to null instead of to a wrapper around null.
			return instance == null ? null : new ADORecordSetTS(instance);
		}
		
		
		/* ----------------------------------------------------------------------------
		 * Eigenschaften
		 * ---------------------------------------------------------------------------- */
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link viewConfig} ersetzt wurde.")]
		public ADOViewConfigTS ViewConfig { get => this.viewConfig; }
		public ADOViewConfigTS viewConfig
		{
			get
			{
				return this.instance.ViewConfig;
			}
		}
		
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link schemaLoaded} ersetzt wurde.")]
		public bool SchemaLoaded { get => this.schemaLoaded; }
		public bool schemaLoaded
		{
			get
			{
				// Reads the wrapped set's SchemeLoaded, so the script-facing name differs from the
				// source property's spelling.
				return this.instance.SchemeLoaded;
			}
		}
		
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link schemeLoadable} ersetzt wurde.")]
		public bool SchemeLoadable { get => this.schemeLoadable; }
		public bool schemeLoadable
		{
			get
			{
				return this.instance.SchemeLoadable;
			}
		}
		
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link recCount} ersetzt wurde.")]
		public long RecCount { get => this.recCount; }
		public long recCount
		{
			get
			{
				return this.instance.RecCount;
			}
		}
		
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link primaryKeyFldName} ersetzt wurde.")]
		public string PrimaryKeyFldName { get => this.primaryKeyFldName; }
		public string primaryKeyFldName
		{
			get
			{
				return this.instance.PrimaryKeyFldName;
			}
		}
		
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link fieldList} ersetzt wurde.")]
		[SDKPropertyType(typeof(string[]))]
		public object FieldList { get => this.fieldList; }
		[SDKPropertyType(typeof(string[]))]
		public object fieldList
		{
			get
			{
				// The field names are converted into a script array on each read, so the declared
				// type is object and SDKPropertyType gives string[] as the type to describe.
				return this.instance.FieldList.ConvertToJsArray();
			}
		}
		
		[Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link currentRecord} ersetzt wurde.")]
		public ADORecordTS CurrentRecord { get => this.currentRecord; }
		public ADORecordTS currentRecord
		{
			get
			{
				// Each read builds a new ADORecordTS through its implicit operator, or null when
				// there is no current record. Dispose hooks attached to one returned wrapper are
				// therefore not on the next one.
				return this.instance.CurrentRecord;
			}
		}
		
		
		/* ----------------------------------------------------------------------------
		 * Methoden
		 * ---------------------------------------------------------------------------- */
		
		/* - - - - - - - - - - - -
		 * Sync
		 * - - - - - - - - - - - - */
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link newRecord} ersetzt wurde.")]
		public ADORecordTS NewRecord()
		{
			return this.newRecord();
		}
		public ADORecordTS newRecord()
		{
			return this.instance.NewRecord();
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link moveFirst} ersetzt wurde.")]
		public bool MoveFirst()
		{
			return this.moveFirst();
		}
		public bool moveFirst()
		{
			// Both enumerators treat false as meaning there is nothing to enumerate.
			return this.instance.MoveFirst();
		}
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link moveLast} ersetzt wurde.")]
		public bool MoveLast()
		{
			return this.moveLast();
		}
		public bool moveLast()
		{
			return this.instance.MoveLast();
		}
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link moveNext} ersetzt wurde.")]
		public bool MoveNext()
		{
			return this.moveNext();
		}
		public bool moveNext()
		{
			// A false result ends the loop in both iterators, which marks the point past the last
			// record.
			return this.instance.MoveNext();
		}
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link movePrevious} ersetzt wurde.")]
		public bool MovePrevious()
		{
			return this.movePrevious();
		}
		public bool movePrevious()
		{
			return this.instance.MovePrevious();
		}
		
		
		public ADORecordTS? dialogSelectRecord(string windowTitle)
		{
			// Passes the title to the wrapped set's selection dialog; the nullable result is
			// wrapped through ADORecordTS's implicit operator.
			return this.instance.DialogSelectRecord(windowTitle);
		}
		public ADORecordSetTS? dialogSelectRecordMultiple(string windowTitle)
		{
			return this.instance.DialogSelectRecordMultiple(windowTitle);
		}
		
		
		/* - - - - - - - - - - - -
		 * Other
		 * - - - - - - - - - - - - */
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link dispose} ersetzt wurde.")]
		public void Dispose()
		{
			this.dispose();
		}
		public void dispose()
		{
			// The null-conditional call makes dispose do nothing on a wrapper built around null.
			this.instance?.Dispose();
		}
		
		
		/* ----------------------------------------------------------------------------
		 * Methoden >  für JavaScript > IEnumerable<ADORecordTS>
		 * ---------------------------------------------------------------------------- */
		public async IAsyncEnumerator<ADORecordTS> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			// Shares the cursor with the move methods and currentRecord, so two enumerations at
			// once, or a move call inside the loop, change what the other sees. Trace with three
			// records: moveFirst returns true and r1 is yielded, moveNext returns true for r2 and
			// r3, and the fourth call returns false and ends the loop.
			if (this.moveFirst() == true)
			{
				do
				{
					yield return this.currentRecord;
				}
				while (this.moveNext() == true);
			}
			else
			{
				// An empty set ends here, without the reset below.
				yield break;
			}
			
			// Reached only when the loop runs to its end. A consumer that stops early disposes the
			// iterator before this line, which leaves the cursor on the last record yielded.
			this.moveFirst();
		}
		public IEnumerator<ADORecordTS> GetEnumerator()
		{
			if (this.moveFirst() == true)
			{
				do
				{
					yield return this.currentRecord;
				}
				while (this.moveNext() == true);
			}
			else
			{
				yield break;
			}
			
			// After a complete pass this puts the cursor back on the first record, so a later read
			// of currentRecord starts from the top.
			this.moveFirst();
		}
		
		/* ---------------------------------------------------------------------------- */
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
