/*
 * Treats a type as simple when it is a value type, a primitive, one of the listed types, or has a
 * non-Object TypeCode. For example, enums and Nullable<int> count as simple, while arrays and
 * ordinary classes do not.
 */
using System;
using System.Linq;

namespace Calvalor.ADO.Extensions
{
	internal static class TypeExtensions
	{
		public static bool IsSimpleType(this Type type)
	        => type.IsValueType || type.IsPrimitive ||
              new[]
              {
	              typeof(String),
	              typeof(Decimal),
	              typeof(DateTime),
	              typeof(DateTimeOffset),
	              typeof(TimeSpan),
	              typeof(Guid)
              }.Contains(type) || (Type.GetTypeCode(type) != TypeCode.Object);
	}
}
