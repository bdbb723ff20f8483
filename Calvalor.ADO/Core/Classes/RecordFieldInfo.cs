/*
 * Pairs a reflected property with a field name and a format string, set in the constructor though
 * all three stay publicly settable.
 */
using System.Reflection;

namespace Calvalor.ADO.Core.Classes
{
    internal class RecordFieldInfo
    {

        public PropertyInfo Property { get; set; }
        public string FldName { get; set; }
        public string FldFormat { get; set; }

        public RecordFieldInfo(PropertyInfo property, string fldName, string fldFormat) {
            Property = property;
            FldName = fldName;
            FldFormat = fldFormat;
        }
    }
}
