using System.Data.SqlClient;
using Calvalor.Scripting.SDKCore;
using calvalor.SDK.ADO.Enums;

namespace calvalor.SDK.ADO.Classes
{
    /// <summary>
    /// Dieses Objekt steht für einen Parameter eines {@link ADOSqlCommandTS}
    /// </summary>
    [SDKClass("ADOSqlParameter", null)]
    public class ADOSqlParameterTS
    {
        /// <summary>
        /// Der innere Parameter, in den jede Eigenschaft schreibt
        /// </summary>
        internal readonly SqlParameter Instance;

        internal ADOSqlParameterTS(SqlParameter instance)
        {
            Instance = instance;
        }

        /// <summary>
        /// Erzeugt einen Parameter
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters, z.B. @id</param>
        /// <param name="sqlDbType">Der SQL Datentyp</param>
        /// <param name="value">Der Wert des Parameters</param>
        /// <param name="direction">Die Richtung. Standardmäßig {@link ParameterDirection.input}</param>
        public ADOSqlParameterTS(string parameterName, SqlDbType sqlDbType = null, object value = null, ParameterDirection direction = null)
            : this(new SqlParameter())
        {
            this.parameterName = parameterName;
            if (sqlDbType != null)
            {
                this.sqlDbType = sqlDbType;
            }
            this.value = value;
            if (direction != null)
            {
                this.direction = direction;
            }
        }

        /// <summary>
        /// Der Name des Parameters
        /// </summary>
        public string parameterName
        {
            get => Instance.ParameterName;
            set => Instance.ParameterName = value;
        }

        /// <summary>
        /// Der SQL Datentyp des Parameters
        /// </summary>
        public SqlDbType sqlDbType
        {
            get => SqlDbType.FromSqlDbType(Instance.SqlDbType);
            set => Instance.SqlDbType = value.ToSqlDbType();
        }

        /// <summary>
        /// Der Wert des Parameters; null wird als SQL NULL gesendet
        /// </summary>
        public object value
        {
            get => Instance.Value == DBNull.Value ? null : Instance.Value;
            set => Instance.Value = value ?? DBNull.Value;
        }

        /// <summary>
        /// Die Richtung des Parameters
        /// </summary>
        public ParameterDirection direction
        {
            get => ParameterDirection.FromParameterDirection(Instance.Direction);
            set => Instance.Direction = value.ToParameterDirection();
        }
    }
}
