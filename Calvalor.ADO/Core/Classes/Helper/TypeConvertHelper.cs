/*
 * Converts a raw value into a requested target type, treating null and DBNull alike. ConvertToType
 * runs a fixed chain of branches keyed on the target type, or on the underlying type of a
 * Nullable, and on the runtime type of the value. The first matching branch wins, and if none
 * matches the value is returned unchanged. IsTypeOf lets each branch match both T and T?.
 * GetStringFromValue applies a format string when one is given.
 */
using System;

namespace Calvalor.ADO.Core.Classes.Helper
{
    internal static class TypeConvertHelper
    {
        /// <summary>
        /// The unboxing cast throws InvalidCastException when the chain left the value in another
        /// type. For example, a string "abc" asked for as int fails TryParse, matches no other
        /// branch and comes back as a string.
        /// </summary>
        internal static T ConvertToType<T>(object value, string format)
        {
            return (T)ConvertToType(value, typeof(T), format);
        }
        internal static object ConvertToType(object value, Type targetType, string format)
        {
            if (value == null || value == DBNull.Value)
            {
                //info: Wenn der Zieltyp ein Value-Type ist, musste dieser konvertiert werden. Bei sonstigen Object-Types sollte das NULL bleiben
                if (targetType.IsValueType && Nullable.GetUnderlyingType(targetType) == null)
                {
                    value = Activator.CreateInstance(targetType);

                }
                else {
                    // Nullable and reference targets get null: DBNull is turned into null and a
                    // plain null stays null.
                    return (value == DBNull.Value ? null : value); 
                }
                return value;
            }
            var valueType = value.GetType();
            Type? underlyingTargetType = Nullable.GetUnderlyingType(targetType);

            // Only these nine kinds count as numeric. Byte, sbyte and char are left out, so a byte
            // value for an int target passes through unchanged and then fails the generic cast.
            bool isNumericValue = (
                   valueType == typeof(decimal)
                || valueType == typeof(double)
                || valueType == typeof(float)
                || valueType == typeof(Int16)
                || valueType == typeof(UInt16)
                || valueType == typeof(Int32)
                || valueType == typeof(UInt32)
                || valueType == typeof(Int64)
                || valueType == typeof(UInt64)
                );
            // Enum targets are checked before all others. Enum.ToObject turns an integral value
            // into the enum member, but a string or decimal value makes it throw
            // ArgumentException.
            if (targetType.IsEnum || (underlyingTargetType != null && underlyingTargetType.IsEnum))
            {
                if (targetType.IsEnum)
                {
                    value = Enum.ToObject(targetType, value);
                }
                else {
                    // For a nullable enum the underlying enum type is used, and the boxed enum
                    // still unboxes into E? in the generic overload.
                    value = Enum.ToObject(underlyingTargetType, value);
                }
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(decimal)) && isNumericValue)
            {
                value = Convert.ToDecimal(value);
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(double)) && isNumericValue)
            {
                value = Convert.ToDouble(value);
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(float)) && isNumericValue)
            {
                value = Convert.ToSingle(value);
            }
            else if (isNumericValue && IsTypeOf(targetType, underlyingTargetType, typeof(Int16)))
            {
                value = Convert.ToInt16(value);
            }
            else if (valueType == typeof(string) && IsTypeOf(targetType, underlyingTargetType, typeof(Int16)) && Int16.TryParse(value?.ToString(), out Int16 int16Value))
            {
                value = int16Value;
            }
            else if (isNumericValue && IsTypeOf(targetType, underlyingTargetType, typeof(UInt16)))
            {
                value = Convert.ToUInt16(value);
            }
            else if (valueType == typeof(string) && IsTypeOf(targetType, underlyingTargetType, typeof(UInt16)) && UInt16.TryParse(value?.ToString(), out UInt16 uint16Value))
            {
                value = uint16Value;
            }
            else if (isNumericValue && IsTypeOf(targetType, underlyingTargetType, typeof(Int32)))
            {
                value = Convert.ToInt32(value);
            }
            else if (valueType == typeof(string) && IsTypeOf(targetType, underlyingTargetType, typeof(Int32)) && Int32.TryParse(value?.ToString(), out Int32 int32Value))
            {
                value = int32Value;
            }
            else if (isNumericValue && IsTypeOf(targetType, underlyingTargetType, typeof(UInt32)))
            {
                value = Convert.ToUInt32(value);
            }
            else if (valueType == typeof(string) && IsTypeOf(targetType, underlyingTargetType, typeof(UInt32)) && UInt32.TryParse(value?.ToString(), out UInt32 uint32Value))
            {
                value = uint32Value;
            }
            else if (isNumericValue && IsTypeOf(targetType, underlyingTargetType, typeof(Int64)))
            {
                value = Convert.ToInt64(value);
            }
            else if (valueType == typeof(string) && IsTypeOf(targetType, underlyingTargetType, typeof(Int64)) && Int64.TryParse(value?.ToString(), out Int64 int64Value))
            {
                value = int64Value;
            }
            else if (isNumericValue && IsTypeOf(targetType, underlyingTargetType, typeof(UInt64)))
            {
                value = Convert.ToUInt64(value);
            }
            else if (valueType == typeof(string) && IsTypeOf(targetType, underlyingTargetType, typeof(UInt64)) && UInt64.TryParse(value?.ToString(), out UInt64 uint64Value))
            {
                value = uint64Value;
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(bool)))
            {
                value = Convert.ToBoolean(value);
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(ADOCombitGuid)) && valueType == typeof(string))
            {
                value = new ADOCombitGuid(value?.ToString());
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(ADOCombitGuid)) && valueType == typeof(Guid))
            {
                value = new ADOCombitGuid((Guid)value);
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(String)))
            {
                value = GetStringFromValue(value, valueType, format);
            }
            else if (IsTypeOf(targetType, underlyingTargetType, typeof(char)))
            {
                // Convert.ToChar throws FormatException for a string that is not exactly one
                // character long.
                value = Convert.ToChar(value);
            }
            else if ((valueType == typeof(byte[])) && IsTypeOf(targetType, underlyingTargetType, typeof(byte[])))
            {
                value = (byte[])value;
            }
            // Without a matching branch the input comes back as it was, e.g. a DateTime for a
            // DateTime target.
            return value;
        }
        /// <summary>
        /// underlyingType is null for non-nullable targets, and null never equals expectedType, so
        /// only the target itself can match then.
        /// </summary>
        internal static bool IsTypeOf(Type targetType, Type underlyingType, Type expectedType)
        {
            return targetType == expectedType || underlyingType == expectedType;
        }

        internal static string GetStringFromValue(object value, Type valueType, string format = "")
        {
            // A null, empty or whitespace format falls back to plain ToString.
            if (!String.IsNullOrWhiteSpace(format))
            {
                // The value is unboxed to exactly its runtime type and formatted in the current
                // culture: decimal 3.5m with "0.00" gives 3.50 or 3,50. Types not in the list
                // write a note to the console and ignore the format.
                if (valueType == typeof(Decimal)) { return ((decimal)value).ToString(format); }
                else if (valueType == typeof(Single)) { return ((float)value).ToString(format); }
                else if (valueType == typeof(Double)) { return ((double)value).ToString(format); }
                else if (valueType == typeof(DateTime)) { return ((DateTime)value).ToString(format); }
                else if (valueType == typeof(TimeSpan)) { return ((TimeSpan)value).ToString(format); }
                else if (valueType == typeof(Int16)) { return ((Int16)value).ToString(format); }
                else if (valueType == typeof(UInt16)) { return ((UInt16)value).ToString(format); }
                else if (valueType == typeof(Int32)) { return ((Int32)value).ToString(format); }
                else if (valueType == typeof(UInt32)) { return ((UInt32)value).ToString(format); }
                else if (valueType == typeof(Int64)) { return ((Int64)value).ToString(format); }
                else if (valueType == typeof(UInt64)) { return ((UInt64)value).ToString(format); }
                else if (valueType == typeof(Guid)) { return ((Guid)value).ToString(format); }
                else if (valueType == typeof(ADOCombitGuid)) { return ((ADOCombitGuid)value).ToString(format); }
                else { Console.WriteLine("ValueType " + valueType.Name + " not supported for ToString(Format)"); return value.ToString(); }
            }
            else {
                return value.ToString();
            }
        }

    }
}
