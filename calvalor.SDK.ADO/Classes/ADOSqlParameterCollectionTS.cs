using Calvalor.ADO;
using Calvalor.Scripting.SDKCore;
using calvalor.SDK.ADO.Enums;

namespace calvalor.SDK.ADO.Classes
{
    /// <summary>
    /// Die Parameter eines {@link ADOSqlCommandTS}
    /// </summary>
    [SDKClass("ADOSqlParameterCollection", null)]
    public class ADOSqlParameterCollectionTS
    {
        /// <summary>
        /// Die Sammlung des Commands, die bei der Ausführung gelesen wird
        /// </summary>
        internal readonly ADOSqlParameterCollection Instance;

        internal ADOSqlParameterCollectionTS(ADOSqlParameterCollection instance)
        {
            Instance = instance;
        }

        /// <summary>
        /// Die Anzahl der Parameter
        /// </summary>
        public int count => Instance.Count;

        /// <summary>
        /// Liefert den Parameter mit dem Namen; ein unbekannter Name löst einen Fehler aus
        /// </summary>
        public ADOSqlParameterTS item(string parameterName) => new ADOSqlParameterTS(Instance[parameterName]);

        /// <summary>
        /// Fügt einen Parameter hinzu
        /// </summary>
        public ADOSqlParameterTS add(ADOSqlParameterTS parameter)
        {
            Instance.Add(parameter.Instance);
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit Wert hinzu; null wird als SQL NULL gesendet
        /// </summary>
        public ADOSqlParameterTS addWithValue(string parameterName, SqlDbType sqlDbType, object value)
        {
            return new ADOSqlParameterTS(Instance.AddWithNullableValue(parameterName, sqlDbType.ToSqlDbType(), value));
        }
    }
}
