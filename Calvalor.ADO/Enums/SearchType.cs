namespace Calvalor.ADO.Enums
{
    /// <summary>
    /// Typ der Suche bei Replace/Delete/Update etc.
    /// </summary>
    public enum SearchType
    {
        /// <summary>
        /// Explicit values keep the numbers stable wherever the type is stored or passed as an
        /// integer.
        /// </summary>
        Normal = 0
      , Exakt = 1
      , Wildcard = 2
      , Enthält = 3
      , Ungleich = 4
      , Ist_leer = 5
      , Ist_nicht_leer = 6
    }
}
