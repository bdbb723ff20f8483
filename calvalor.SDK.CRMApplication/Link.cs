using System;
using Serilog;
using Calvalor.Scripting.SDKCore;

using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
	/// <summary>
	/// Ein Link beschreibt, in welchen Dialog wo in das CRM eingesprungen wird und welchen Datensatz soll zuerst dargestellt werden.
	/// </summary>
	[SDKClass(null, null, Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.Instance, Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Public, true, true, null, false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class Link: combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
    {
        /// <summary>
        /// Wraps an existing client link object. Nothing is read from it at construction.
        /// </summary>
        [SDKIgnore()]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public Link(object instance) : base(instance, true)
        {
        }

        #region Properties
        /// <summary>
		/// [Readonly] Beschreibung die im Dialog angezeigt wird
		/// </summary>
		/// <value>DisplayText</value>
		/// <returns>type string</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string DisplayText
		{
			// Unlike InputForm, the Link properties are plain synchronous getters. This class
			// keeps no copy, so each read is a separate call into the client.
			get { return InvokePropertyGet<string>("DisplayText"); }
		}
		
		/// <summary>
		/// [Readonly] Wert des Primärschlüssels
		/// </summary>
		/// <value>PrimaryKeyFldContent</value>
		/// <returns>type string</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string PrimaryKeyFldContent
		{
			// Returned as a string whatever the key field's type is.
			get { return InvokePropertyGet<string>("PrimaryKeyFldContent"); }
		}
		
		/// <summary>
		/// [Readonly] Name des des Primärschlüssels
		/// </summary>
		/// <value>PrimaryKeyFldName</value>
		/// <returns>type string</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string PrimaryKeyFldName
		{
			// Pairs with PrimaryKeyFldContent. The name says which field the content belongs to.
			get { return InvokePropertyGet<string>("PrimaryKeyFldName"); }
		}
		/// <summary>
		/// [Readonly] Verzeichnis des CRM 
		/// </summary>
		/// <value>Project</value>
		/// <returns>type string</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Project
		{
			// Read-only here. Changing a link goes through SetLinkFromString.
			get { return InvokePropertyGet<string>("Project"); }
		}
		
		/// <summary>
		/// [Readonly] Name der Auswahl(-liste) als Datenbasis des Dialoges. 
		/// </summary>
		/// <value>ViewName</value>
		/// <returns>type string</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ViewName
		{
			// Read live on every access, so it reflects any change made through SetLinkFromString.
			get { return InvokePropertyGet<string>("ViewName"); }
		}
		/// <summary>
		/// [Readonly] Familie der Auswahl(-liste) des Dialoges. 
		/// </summary>
		/// <value>ViewFamily</value>
		/// <returns>type string</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ViewFamily
		{
			// Read live like ViewName. It is never derived from ViewName in this class.
			get { return InvokePropertyGet<string>("ViewFamily"); }
		}
		#endregion
		
        #region Methods
        /// <summary>
		/// Liefert den Link als String
		/// </summary>
		/// <returns>string (Inhalt des Links als String)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<string> GetLinkAsString() { 
			// Async without await: the call completes before the Task is returned.
			return InvokeFunctionNoParam<string>("GetLinkAsString");
		}
		/// <summary>
		/// Setzt den Link aus einem String
		/// </summary>
		/// <param name="link">Inhalt, der an den Link als String übergeben wird</param>
		/// <returns>string (Rückgabewert als String)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<string> SetLinkFromString(string link) { 
			// Returns the client's string result, not a bool like the other setters. The link text
			// is passed through unchecked.
			return InvokeFunction<string>(new object[]{link}, "SetLinkFromString");
		}
        #endregion
    }
}
