using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication.Internal.Attributes
{
    /// <summary>
    /// Attribut für Methoden, Eigenschaften und Ereignisse, die erst ab CRM-Version 12 verfügbar sind.
    /// </summary>
    public class CRM12VersionAttribute : SDKVersionAttribute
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
        public CRM12VersionAttribute(uint servicePack = 0, bool causesException = false) : base(new SDKVersion(12, servicePack), causesException)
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
        public CRM12VersionAttribute(uint servicePack, bool causesException, string description) : base(new SDKVersion(12, servicePack), causesException, description)
        {
        }

        /// <summary>
        /// Member ist ab Version 12 vollständig verfügbar
        /// </summary>
        /// <param name="isAvailable">`true` = auch vor Version 12 verfügbar</param>
        /// <param name="prerequisites">Verhalten vor Version 12</param>
        public CRM12VersionAttribute(bool isAvailable, string prerequisites = null) : base(new SDKVersion(12, 0), false, prerequisites)
        {
            IsAvailable = isAvailable;
        }

        /// <summary>
        /// `true` = auch vor Version 12 verfügbar
        /// </summary>
        public bool IsAvailable { get; }
    }
}
