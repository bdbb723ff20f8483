/*
 * Maps CLR types to SqlDbType values for building SQL parameters. The static constructor fills one
 * dictionary once, and GetDbType looks a type up after unwrapping Nullable, so int and int? both
 * give Int. Strings and char arrays both map to NVarChar, and object maps to Variant.
 */
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;

namespace Calvalor.ADO.Core.Classes.Helper
{
    internal static class SQLTypeHelper
    {
        /// <summary>
        /// Keys are exact types, and the lookup never walks base types or interfaces. An enum type
        /// or a List&lt;byte&gt; is therefore not found and makes GetDbType throw.
        /// </summary>
        private static Dictionary<Type,SqlDbType> typeMap;
        static SQLTypeHelper()
        {
            typeMap = new Dictionary<Type, SqlDbType>();
            typeMap[typeof(Int64)] = SqlDbType.BigInt;
            typeMap[typeof(Byte[])] = SqlDbType.VarBinary;
            typeMap[typeof(Boolean)] = SqlDbType.Bit;
            typeMap[typeof(Char)] = SqlDbType.NChar;
            typeMap[typeof(DateTime)] = SqlDbType.DateTime;
            typeMap[typeof(DateTimeOffset)] = SqlDbType.DateTimeOffset;
            typeMap[typeof(Byte)] = SqlDbType.TinyInt;
            typeMap[typeof(Double)] = SqlDbType.Float;
            typeMap[typeof(Int32)] = SqlDbType.Int;
            typeMap[typeof(Decimal)] = SqlDbType.Decimal;
            typeMap[typeof(Single)] = SqlDbType.Real;
            typeMap[typeof(Int16)] = SqlDbType.SmallInt;
            typeMap[typeof(Object)] = SqlDbType.Variant;
            typeMap[typeof(TimeSpan)] = SqlDbType.Time;
            typeMap[typeof(Guid)] = SqlDbType.UniqueIdentifier;
            typeMap[typeof(String)] = SqlDbType.NVarChar;
            typeMap[typeof(Char[])] = SqlDbType.NVarChar;
        }

        public static SqlDbType GetDbType(Type type)
        {
            // A null type makes Nullable.GetUnderlyingType throw ArgumentNullException before any
            // lookup happens.
            type = Nullable.GetUnderlyingType(type) ?? type;
            // A type missing from the map throws ArgumentException, and the message carries the
            // type's full name.
            return typeMap.ContainsKey(type) ? typeMap[type] : throw new ArgumentException(type.FullName + " kann nicht in einen SQL-Typ umgewandelt werden");
        }
        public static SqlDbType GetDbType<T>()
        {
            return GetDbType(typeof(T));
        }
    }
}
