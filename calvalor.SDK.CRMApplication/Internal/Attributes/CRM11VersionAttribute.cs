using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication.Internal.Attributes
{
    /// <summary>
    /// Attribut für Methoden, Eigenschaften und Ereignisse, die erst ab CRM-Version 11 verfügbar sind.
    /// </summary>
    public class CRM11VersionAttribute : SDKVersionAttribute
    {
        /// <summary>
        /// Methode ist ab der angegeben Version verfügbar
        /// </summary>
        /// <param name="servicePack">Servicepack der Version</param>
        /// <param name="causesException">
        /// `true` = Wird beim Aufruf geworfen, wenn die CRM-Version
        /// kleiner als die angegebene Version ist.
        ///
        /// `false` = Ist unidentifizierbar
        /// </param>
        public CRM11VersionAttribute(uint servicePack, bool causesException) : base(new SDKVersion(11, servicePack), causesException)
        {
        }

        /// <summary>
        /// Methode ist ab der angegeben Version verfügbar
        /// </summary>
        /// <param name="servicePack">Servicepack der Version</param>
        /// <param name="causesException">
        /// `true` = Wird beim Aufruf geworfen, wenn die CRM-Version
        /// kleiner als die angegebene Version ist.
        ///
        /// `false` = Ist unidentifizierbar
        /// </param>
        /// <param name="description">Beschreibung</param>
        public CRM11VersionAttribute(uint servicePack, bool causesException, string description) : base(new SDKVersion(11, servicePack), causesException, description)
        {
        }
    }
}
