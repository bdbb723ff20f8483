/*
 * Copies values between an ADORecord and the public properties of an object by reflection. Both
 * public directions select properties the same way. Properties marked with ADOIgnoreAttribute, or
 * whose type is not simple, an enum or byte[], are skipped. The field name is the property name
 * unless ADOFldAssignmentAttribute supplies one, and only names present in the record set's
 * FieldList are touched. The internal overloads take a prepared RecordFieldInfo list and skip that
 * selection entirely. FillRecordFromObject runs the other way and leaves the primary-key field
 * alone unless asked.
 */
using Calvalor.ADO.Core.Classes;
using Calvalor.ADO.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace Calvalor.ADO
{
    public static class ADORecordExtensions
    {
        /// <summary>
        /// Befüllt die Eigenschaften der übergebenen Instanz mit den Daten des Datensatzes
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="record">ADORecord</param>
        /// <param name="targetObject">Die Instanz, dessen Eigenschaften befüllt werden sollen</param>
        /// <exception cref="ArgumentNullException"></exception>
        public static void ConvertRecordToObject<T>(this ADORecord record, T targetObject)
        {
            // The check comes first because GetType() is called on the instance, so the runtime
            // type's properties are mapped, not only those declared on T.
            if (targetObject == null)
            {
                throw new ArgumentNullException(nameof(targetObject), message: "Das übergebene targetObject darf nicht NULL sein.");
            }

            var fieldList = record.RecordSet.FieldList;

            // Only writable properties are considered; read-only ones are passed over without
            // error.
            foreach (var property in targetObject.GetType().GetProperties().Where(x => x.CanWrite))
            {
                var propType = property.PropertyType;
                if (IsIgnoredProperty(property, propType))
                    continue;

                string fieldName = property.Name;

                string fldFormat = string.Empty;
                // Ordinal comparison applies while the property name itself is used, so property
                // Name matches field Name but not NAME. Only an explicit FldName switches to the
                // comparer configured in the helper options.
                var comparer = StringComparer.Ordinal;

                var adoFldAttr = property.GetCustomAttribute<ADOFldAssignmentAttribute>();
                if (adoFldAttr != null)
                {
                    if (!string.IsNullOrWhiteSpace(adoFldAttr.FldName))
                    {
                        fieldName = adoFldAttr.FldName;
                        comparer = record.RecordSet.Helper.Options.ADOFldAssignmentStringComparer;
                    }
                    // The format is taken even when FldName is blank, so an attribute can set a
                    // format while keeping the property name.
                    fldFormat = adoFldAttr.Format;
                }

                // A property with no matching field is skipped rather than failing, so the object
                // may have more properties than the record has fields.
                if (!fieldList.Any(f => comparer.Equals(f, fieldName)))
                {
                    continue;
                }

                object? value = record.GetContentsValueByName(fieldName, propType, fldFormat);

                property.SetValue(targetObject, value);

            }
        }

        /// <summary>
        /// Erstellt eine Instanz des angegebenen Typs und befüllt deren Eigenschaften mit den Daten des Datensatzes
        /// </summary>
        /// <param name="record">ADORecord</param>
        /// <returns>Eine neue Instanz vom Typ T</returns>
        public static T ConvertRecordToObject<T>(this ADORecord record) where T : new()
        {
            var t = new T();
            record.ConvertRecordToObject(t);
            return t;
        }

        /// <summary>
        /// No ignore, writability or field-existence checks happen here; the given list alone
        /// decides which fields are read and which properties are set.
        /// </summary>
        internal static void ConvertRecordToObject<T>(this ADORecord record, T targetObject, List<RecordFieldInfo> recordFieldInfos)
        {

            if (targetObject == null)
            {
                throw new ArgumentNullException(nameof(targetObject), message: "Das übergebene targetObject darf nicht NULL sein.");
            }

            foreach (var recordFieldInfo in recordFieldInfos)
            {
                object? value = record.GetContentsValueByName(recordFieldInfo.FldName, recordFieldInfo.Property.PropertyType, recordFieldInfo.FldFormat);
                recordFieldInfo.Property.SetValue(targetObject, value);
            }
        }

        internal static T ConvertRecordToObject<T>(this ADORecord record, List<RecordFieldInfo> recordFieldInfos) where T : new()
        {
            var t = new T();
            record.ConvertRecordToObject(t, recordFieldInfos);
            return t;
        }

        /// <summary>
        /// Befüllt die Felder des Datensatzes mit den Eigenschaften eines Datenobjekts
        /// </summary>
        /// <param name="record"></param>
        /// <param name="sourceObject">Die Quell-Datenobjekt</param>
        /// <param name="includePrimaryKey">Sollen die Daten im PK-Feld des Datensatzes überschrieben werden (vorausgesetzt es gibt eines und die definierte Eigenschaft);; Standard ist <c>false</c></param>
        /// <exception cref="ArgumentNullException">Der Datensatz <paramref name="record"/> oder das Datenobjekt <paramref name="sourceObject"/> darf nicht NULL sein.</exception>
        public static void FillRecordFromObject(this ADORecord record, object sourceObject, bool includePrimaryKey = false)
        {
            if (record == null)
            {
                throw new ArgumentNullException(nameof(record));
            }
            if (sourceObject == null)
            {
                throw new ArgumentNullException(nameof(sourceObject));
            }

            Type objType = sourceObject.GetType();
            var fieldList = record.RecordSet.FieldList;

            foreach (var property in objType.GetProperties().Where(x => x.CanRead))
            {
                var propType = property.PropertyType;
                if (IsIgnoredProperty(property, propType))
                    continue;

                string fieldName = property.Name;

                var comparer = StringComparer.Ordinal;

                var adoFldAttr = property.GetCustomAttribute<ADOFldAssignmentAttribute>();
                if (adoFldAttr != null)
                {
                    if (!string.IsNullOrWhiteSpace(adoFldAttr.FldName))
                    {
                        fieldName = adoFldAttr.FldName;
                        comparer = record.RecordSet.Helper.Options.ADOFldAssignmentStringComparer;
                    }
                }

                if (!fieldList.Any(f => comparer.Equals(f, fieldName)))
                {
                    continue;
                }

                // The primary-key name is compared with the same comparer as the field lookup.
                // When there is no ViewConfig or no key field, every matched property is written.
                if (record.RecordSet.ViewConfig?.PrimaryKeyFld != null)
                {
                    if (!includePrimaryKey && comparer.Equals(record.RecordSet.ViewConfig.PrimaryKeyFld.Name, fieldName))
                    {
                        continue;
                    }
                }


                var value = property.GetValue(sourceObject);

                record.SetContentsByName(fieldName, value);
            }

        }

        /// <summary>
        /// An ignore attribute decides before the type test. Otherwise a property such as a
        /// List&lt;int&gt; or a nested class is ignored, because it is not a simple type, an enum
        /// or byte[]. propertyType may be passed in to avoid reading it again.
        /// </summary>
        internal static bool IsIgnoredProperty(PropertyInfo property, Type? propertyType = null)
        {
            if (propertyType == null)
            {
                propertyType = property.PropertyType;
            }

            if (property.GetCustomAttribute<ADOIgnoreAttribute>() != null)
            {
                return true;
            }

            if (!(propertyType.IsSimpleType() || propertyType.IsEnum || propertyType == typeof(byte[])))
            {
                return true;
            }

            return false;
        }

    }
}
