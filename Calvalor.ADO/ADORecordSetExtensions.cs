/*
 * Maps each row of an ADORecordSet onto a new instance of T. It first builds one list of writable
 * properties that have a matching field in the record set's field list, using either the property
 * name or an attribute-supplied field name and format. It then converts every record with
 * ConvertRecordToObject using that list. The second overload sorts the resulting list with a
 * caller-supplied comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Calvalor.ADO;
using Calvalor.ADO.Core.Classes;
using Calvalor.ADO.Extensions;

namespace Calvalor.ADO
{
    public static class ADORecordSetExtensions
    {
        public static List<T> ConvertRecordSetToObjectList<T>(this ADORecordSet recordSet)
            where T : new()
        {
            // A null record set yields null rather than an empty list, so callers, including the
            // sorting overload, must handle null.
            if (recordSet is null) return null;
            
            // Capacity is preset only when RecCount fits in an int; larger counts start with the
            // default capacity instead of a cast that cannot hold them.
            var items = recordSet.RecCount > int.MaxValue
                ? new List<T>()
                : new List<T>((int)recordSet.RecCount);
            var fields = new List<RecordFieldInfo>();
            var dbFields = recordSet.FieldList;

            foreach (var property in typeof(T).GetProperties().Where(x => x.CanWrite))
            {
                var type = property.PropertyType;

                // Skip unsupported type properties
                if (!ADORecordExtensions.IsIgnoredProperty(property, type))
                {
                    var fieldName = property.Name;
                    var format = string.Empty;
                    // Plain property names match fields case-sensitively, so property "Name" does
                    // not match field "NAME"; only an attribute-supplied name uses the comparer
                    // from the helper options.
                    var comparer = StringComparer.Ordinal;

                    var fldAttrib = property.GetCustomAttribute<ADOFldAssignmentAttribute>();

                    if (fldAttrib != null)
                    {
                        if (string.IsNullOrWhiteSpace(fldAttrib.FldName) == false)
                        {
                            fieldName = fldAttrib.FldName;
                            comparer = recordSet.Helper.Options.ADOFldAssignmentStringComparer;
                        }
                        // The format is taken from the attribute even when FldName is empty, so a
                        // format-only attribute still keeps the property name.
                        format = fldAttrib.Format;
                    }

                    // only add field info collection, when matching db field exists
                    if (dbFields.Any(f => comparer.Equals(f, fieldName)))
                    {
                        fields.Add(new RecordFieldInfo(property, fieldName, format));
                    }
                }
            }
            
            dbFields = null;

            foreach (var record in recordSet)
            {
                // The same field list is reused for every record, so reflection and attribute
                // lookup happen once per call, not once per row.
                items.Add(record.ConvertRecordToObject<T>(fields));
            }
            
            fields = null;
            
            return items;
        }

        public static List<T> ConvertRecordSetToObjectList<T>(this ADORecordSet recordSet, System.Comparison<T> comparison)
            where T : new()
        {
            var objects = recordSet.ConvertRecordSetToObjectList<T>();
            // Sort works in place on the returned list; a null result passes through unsorted.
            objects?.Sort(comparison);
            return objects;
        }
    }
}
