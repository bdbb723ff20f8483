/*
 * Wraps a single record for scripts: reading and writing fields by name, saving, deleting and
 * disposal all forward to the wrapped record. Reads come in plain and try forms; the try forms
 * pair the value with the wrapped record's success flag in a TryResult. Byte fields are turned
 * into script typed arrays. Overloads taking a CLType turn a runtime type key into the generic
 * type argument through GenericTypeScriptProvider, and code in the same assembly can attach
 * actions that run when the record is disposed.
 */
using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;


using calvalor.SDK.Shared;
using calvalor.SDK.Shared.Enums;
using Calvalor.ADO;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Extensions;
using Calvalor.Scripting.SDKCore.Helper;
using Calvalor.Scripting.SDKCore.Provider;

namespace calvalor.SDK.ADO
{
	[SDKClass("ADORecord", SDKAvailability.Everywhere, true, true)]
	public class ADORecordTS : IDisposable
	{
		/* ----------------------------------------------------------------------------
		 * Eigenschaften
		 * ---------------------------------------------------------------------------- */
		private ADORecord instance;
		/// <summary>
		/// The list is created on the first AddDisposeHook call, so null here means no hooks have
		/// been added.
		/// </summary>
		private List<Action>? disposeHooks;
		
		/// <summary>
		/// SDKIgnore and internal access keep hooks away from scripts. Hooks run in the order they
		/// were added, after the wrapped record is disposed.
		/// </summary>
		[SDKIgnore]
		internal void AddDisposeHook(Action hook)
		{
			this.disposeHooks ??= new List<Action>();
			this.disposeHooks.Add(hook);
		}
		
		/* ----------------------------------------------------------------------------
		 * Konstruktoren
		 * ---------------------------------------------------------------------------- */
		internal ADORecordTS(ADORecord instance)
		{
			this.instance = instance;
		}
		
		
		/* ----------------------------------------------------------------------------
		 * Converter
		 * ---------------------------------------------------------------------------- */
		public static implicit operator ADORecordTS?(ADORecord? instance)
		{
			// A null record converts to null, so members that return records, such as
			// currentRecord on the record set, pass null through instead of wrapping nothing.
			return instance == null ? null : new ADORecordTS(instance);
		}
		
		
		/* ----------------------------------------------------------------------------
		 * Methoden
		 * ---------------------------------------------------------------------------- */
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getContentsByName} ersetzt wurde.")]
		public string? GetContentsByName(string fieldName)
		{
			return this.getContentsByName(fieldName);
		}
		public string? getContentsByName(string fieldName)
		{
			return this.instance.GetContentsByName(fieldName);
		}
		
		/// <summary>
		/// SDKGenericMethodParam describes the generic parameter T to the SDK in terms of CLType;
		/// the CLType overloads below supply T at run time.
		/// </summary>
		[SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getContentsValueByName} ersetzt wurde.")]
		public T? GetContentsValueByName<T>(string fieldName)
		{
			return this.getContentsValueByName<T>(fieldName);
		}
		[SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
		public T? getContentsValueByName<T>(string fieldName)
		{
			return this.instance.GetContentsValueByName<T>(fieldName);
		}
		
		
		[SDKIgnore]
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getContentsValueByName} ersetzt wurde.")]
		public object? GetContentsValueByName(CLType type, string fieldName)
		{
			return this.getContentsValueByName(type, fieldName);
		}
		/// <summary>
		/// SDKIgnore hides this overload from scripts. nameof yields the string
		/// GetContentsValueByName, which the generic overload and this one share. type.key is
		/// passed as the only type-argument key and fieldName as the only argument, so the provider
		/// runs the generic read with T taken from the key.
		/// </summary>
		[SDKIgnore]
		public object? getContentsValueByName(CLType type, string fieldName)
		{
			return GenericTypeScriptProvider.ExecuteGenericMethodFromTS(
					target:				this,
					methodName:			nameof(this.GetContentsValueByName),
					typeArgsAsKeys:		[type.key],
					args:				[fieldName]
				);
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getBytesContentsValueByName} ersetzt wurde.")]
		public ITypedArray<byte>? GetBytesContentsValueByName(string fieldName)
		{
			return this.getBytesContentsValueByName(fieldName);
		}
		public ITypedArray<byte>? getBytesContentsValueByName(string fieldName)
		{
			var bytes = this.instance.GetContentsValueByName<byte[]>(fieldName);
			// A null array and a zero-length array both give null, so a script cannot tell an
			// empty byte field from a missing value here. A three-byte field becomes a
			// three-element typed array.
			if (bytes == null || bytes.Length == 0)
				return null;
			else
				return bytes.ToJsTypedArray();
		}
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link tryGetBytesContentsValueByName} ersetzt wurde.")]
		public TryResult<ITypedArray<byte>?> TryGetBytesContentsValueByName(string fieldName)
		{
			return this.tryGetBytesContentsValueByName(fieldName);
		}
		public TryResult<ITypedArray<byte>?> tryGetBytesContentsValueByName(string fieldName)
		{
			var result = this.instance.TryGetContentsValueByName<byte[]>(fieldName, out var bytes);
			
			// Unlike the plain read, this turns a zero-length array into an empty typed array, and
			// only a null array gives null. The success flag is passed on unchanged.
			return new TryResult<ITypedArray<byte>?>(bytes != null ? bytes.ToJsTypedArray() : null, result);
		}
		
		[SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link tryGetContentsValueByName} ersetzt wurde.")]
		public TryResult<T?> TryGetContentsValueByName<T>(string fieldName)
		{
			return this.tryGetContentsValueByName<T>(fieldName);
		}
		[SDKGenericMethodParam("T", typeof(CLType), typeof(CLType))]
		public TryResult<T?> tryGetContentsValueByName<T>(string fieldName)
		{
			// The out value and the wrapped record's flag go into the TryResult as they come, so
			// on failure the value is whatever the wrapped call left in val.
			var result = this.instance.TryGetContentsValueByName<T>(fieldName, out var val);
			
			return new TryResult<T?>(val, result);
		}
		
		[SDKIgnore]
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link tryGetContentsValueByName} ersetzt wurde.")]
		public object? TryGetContentsValueByName(CLType type, string fieldName)
		{
			return this.tryGetContentsValueByName(type, fieldName);
		}
		[SDKIgnore]
		public object? tryGetContentsValueByName(CLType type, string fieldName)
		{
			// Uses the same dispatch as the CLType read above but by the name
			// TryGetContentsValueByName, so the object returned is the TryResult of the generic
			// try form.
			return GenericTypeScriptProvider.ExecuteGenericMethodFromTS(
					target:				this,
					methodName:			nameof(this.TryGetContentsValueByName),
					typeArgsAsKeys:		[type.key],
					args:				[fieldName]
				);
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link tryGetStringContentsValueByName} ersetzt wurde.")]
		public TryResult<string> TryGetStringContentsValueByName(string fieldName, string format = "")
		{
			return this.tryGetStringContentsValueByName(fieldName, format);
		}
		public TryResult<string> tryGetStringContentsValueByName(string fieldName, string format = "")
		{
			// The string out value and the flag are paired in the TryResult in the same order as
			// in the other try forms.
			var result = this.instance.TryGetStringContentsValueByName(fieldName, out string val, format);
			
			return new TryResult<string>(val, result);
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link getStringContentsValueByName} ersetzt wurde.")]
		public string? GetStringContentsValueByName(string fieldName, string format = "")
		{
			return this.getStringContentsValueByName(fieldName, format);
		}
		public string? getStringContentsValueByName(string fieldName, string format = "")
		{
			return this.instance.GetStringContentsValueByName(fieldName, format);
		}
		
		
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link setContentsByName} ersetzt wurde.")]
		public bool SetContentsByName(string fieldName, object? value)
		{
			return this.setContentsByName(fieldName, value);
		}
		public bool setContentsByName(string fieldName, object? value)
		{
			// Script values pass through ToCSharpCompatibleObject before they reach the wrapped
			// record, and the wrapped record's bool is returned.
			return this.instance.SetContentsByName(fieldName, value.ToCSharpCompatibleObject());
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link saveAsync} ersetzt wurde.")]
		public async Task<bool> SaveAsync()
		{
			return await this.saveAsync();
		}
		public async Task<bool> saveAsync()
		{
			// Awaits the wrapped save and passes its bool on; the capitalized SaveAsync adds one
			// more await around this.
			return await this.instance.SaveAsync();
		}
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link save} ersetzt wurde.")]
		public bool Save()
		{
			return this.save();
		}
		public bool save()
		{
			return this.instance.Save();
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link deleteAsync} ersetzt wurde.")]
		public async Task<bool> DeleteAsync()
		{
			return await this.deleteAsync();
		}
		public async Task<bool> deleteAsync()
		{
			return await this.instance.DeleteAsync();
		}
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link delete} ersetzt wurde.")]
		public bool Delete()
		{
			return this.delete();
		}
		public bool delete()
		{
			// The synchronous counterpart of deleteAsync, returning the wrapped record's bool.
			return this.instance.Delete();
		}
		
		
		[Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link dispose} ersetzt wurde.")]
		public void Dispose()
		{
			this.dispose();
		}
		public void dispose()
		{
			// The wrapped record is disposed before any hook runs. An exception from the wrapped
			// dispose skips every hook, and an exception from one hook skips the hooks after it.
			this.instance.Dispose();
			if (this.disposeHooks != null)
			{
				// The list is not cleared, so each call to dispose runs every hook again.
				foreach (var hook in this.disposeHooks)
				{
					hook();
				}
			}
		}
	}
}
