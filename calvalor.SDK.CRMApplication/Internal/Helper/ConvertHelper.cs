namespace calvalor.SDK.CRMApplication.Internal.Helper
{
    internal static class ConvertHelper
    {
        /// <summary>
        /// Konvertiert einen beliebigen Wert in einen Zieltyp
        /// </summary>
        /// <typeparam name="T">Der Zieltyp</typeparam>
        /// <param name="value">Der Wert, der konvertiert werden soll</param>
        /// <returns>Der konvertierte Wert im Zieltyp</returns>
        /// <remarks>
        /// Diese Methode akzeptiert jeden Werttyp (object) und versucht, ihn in den angegebenen
        /// Zieltyp zu konvertieren. Wenn der Quellenwert `null` ist oder DBNull, gibt die Methode
        /// den Wert `default(T)` zurück. Bei nullable Zieltypen wird in den zugrunde liegenden Typ konvertiert.
        /// </remarks>
        public static T? ConvertType<T>(object? value)
        {
            // For a value-type T this returns its default, for example 0 for int, not null.
            if (value == null || value == DBNull.Value)
            {
                return default;
            }

            var type = typeof(T);
            // Convert.ChangeType cannot target Nullable<T>, so int? is converted as int and then
            // boxed back into T.
            var underlyingType = Nullable.GetUnderlyingType(type);

            if (underlyingType != null)
            {
                type = underlyingType;
            }

            try
            {
                // For strings, ChangeType uses the current culture, so how "1,5" converts to
                // double depends on the thread's culture.
                return (T?)Convert.ChangeType(value, type);
            }
            catch (Exception e)
            {
                throw new Exception($"Die Typenumwandlung in den Typ '{type.Name}' ist fehlgeschlagen", e);
            }
        }
    }
}
