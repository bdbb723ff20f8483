namespace calvalor.SDK.ADO.Classes
{
    /// <summary>
    /// Ein Parameterwert, der für die Dauer einer Ausführung durch einen anderen Wert ersetzt wird
    /// </summary>
    public interface ISwitchableValue
    {
        /// <summary>
        /// Der Wert, der während der Ausführung gesendet wird
        /// </summary>
        object GetOverwriteValue();

        /// <summary>
        /// Wird nach der Ausführung aufgerufen, wenn der ursprüngliche Wert wieder gesetzt ist
        /// </summary>
        void CleanUp();
    }
}
