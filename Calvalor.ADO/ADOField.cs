/*
 * Describes one column of a view's schema; only this assembly sets the values, as ADOViewConfig
 * fills them first from a schema table and then adds default, nullability and character set.
 */
using System;
namespace Calvalor.ADO
{
    public class ADOField
    {
        public string Name { get; internal set; }
        public long Len { get; internal set; }
        public long NumericPrecision { get; internal set; }
        public long NumericScale { get; internal set; }
        public bool ReadOnly { get; internal set; }
        public long TypePhys { get; internal set; }
        public long RowID { get; internal set; }
        public bool IsUnique { get; internal set; }
        public string DataType { get; internal set; }
        /// <summary>
        /// Resolved from DataType by Type.GetType; stays null when that name cannot be resolved.
        /// </summary>
        public Type Type { get; internal set; }
        public string DefaultValue { get; internal set; }
        public bool IsNullable { get; internal set; }
        public bool IsIdentity { get; internal set; }
        public bool IsAutoIncrement { get; internal set; }
        public string CharacterSet { get; internal set; }
    }

}
