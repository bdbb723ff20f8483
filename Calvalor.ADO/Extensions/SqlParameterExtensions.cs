/*
 * Sets a SqlParameter's value, storing DBNull.Value for null, and returns the same parameter so
 * calls can be chained.
 */
using System;
using System.Data.SqlClient;

namespace Calvalor.ADO.Extensions
{
    public static class SqlParameterExtensions
    {
        public static SqlParameter NullableValue(this SqlParameter sqlParameter, object value)
        {
            sqlParameter.Value = value ?? DBNull.Value;
            return sqlParameter;
            
        }
    }
}
