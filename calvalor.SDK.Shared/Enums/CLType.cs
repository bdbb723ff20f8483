using System;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Interfaces;

namespace calvalor.SDK.Shared.Enums
{
    /// <summary>
    /// Exactly four shared instances exist as static properties. Each access returns the same
    /// object, and each capitalised obsolete alias returns that same object too, so reference
    /// comparison between old and new names holds.
    /// </summary>
    [SDKEnumClass(availability: SDKAvailability.Scripts, exportEnumKeyWhenCasting: true)]
    public class CLType : EnumStringBase, IGenericExtendsTypesHost
    {
        /// <summary>
        ///     Liefert eine neue Instanz einer Zeichenfolgedefinition für Calvalor-Scripteinstellungen.
        /// </summary>
        public static CLType @string { get; } = new CLType("string", "Zeichenfolge");

        /// <summary>
        ///     Die Eigenschaft steht in zukünftigen Versionen <b>eventuell nicht mehr zur Verfügung</b> und sollte nicht mehr
        ///     verwendet werden,
        ///     da diese durch die Eigenschaft <c>string class property</c> ersetzt wurde.
        /// </summary>
        [SDKEnumPropertyType(UseInitValueOf = nameof(@string))]
        [Obsolete(
            "Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link string} ersetzt wurde.")]
        public static CLType String => @string;

        /// <summary>
        ///     Liefert eine neue Instanz einer Nummer für Calvalor-Scripteinstellungen.
        /// </summary>
        public static CLType number { get; } = new CLType("number", "Nummer");

        /// <summary>
        ///     Die Eigenschaft steht in zukünftigen Versionen <b>eventuell nicht mehr zur Verfügung</b> und sollte nicht mehr
        ///     verwendet werden,
        ///     da diese durch die Eigenschaft <c>number class property</c> ersetzt wurde.
        /// </summary>
        [SDKEnumPropertyType(UseInitValueOf = nameof(number))]
        [Obsolete(
            "Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link number} ersetzt wurde.")]
        public static CLType Number => number;

        /// <summary>
        ///     Liefert eine neue Instanz einer Datum-Definition für Calvalor-Scripteinstellungen.
        /// </summary>
        public static CLType date { get; } = new CLType("Date", "Datum");

        /// <summary>
        ///     Die Eigenschaft steht in zukünftigen Versionen <b>eventuell nicht mehr zur Verfügung</b> und sollte nicht mehr
        ///     verwendet werden,
        ///     da diese durch die Eigenschaft <c>date class property</c> ersetzt wurde.
        /// </summary>
        [SDKEnumPropertyType(UseInitValueOf = nameof(date))]
        [Obsolete(
            "Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link date} ersetzt wurde.")]
        public static CLType Date => date;

        /// <summary>
        ///     Liefert eine neue Instanz einer Boolean-Definition für Calvalor-Scripteinstellungen.
        /// </summary>
        public static CLType boolean { get; } = new CLType("boolean", "Boolean");

        /// <summary>
        ///     Die Eigenschaft steht in zukünftigen Versionen <b>eventuell nicht mehr zur Verfügung</b> und sollte nicht mehr
        ///     verwendet werden,
        ///     da diese durch die Eigenschaft <c>boolean class property</c> ersetzt wurde.
        /// </summary>
        [SDKEnumPropertyType(UseInitValueOf = nameof(boolean))]
        [Obsolete(
            "Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link boolean} ersetzt wurde.")]
        public static CLType Boolean => boolean;

        [SDKIgnore]
        public static Type[] GetAllowedTypes()
        {
            // The order follows string, number, date, boolean. number maps to int, not a
            // floating-point type. A new array is built on every call, so changing it affects no
            // other caller.
            return new[] { typeof(string), typeof(int), typeof(DateTime), typeof(bool) };
        }

        /// <summary>
        /// This constructor is public, so further instances can be made, but GetFromKey only ever
        /// hands back the four shared ones.
        /// </summary>
        public CLType(string key, string name) : base(key, name)
        {
        }

        internal static CLType? GetFromKey(string key)
        {
            // This matches the property names through nameof, which drops the @, so the accepted
            // keys are "string", "number", "date" and "boolean", case-sensitive, plus the date
            // instance's own key "Date". Anything else,
            // null included, throws ArgumentOutOfRangeException, so despite the nullable return
            // type this never returns null.
            return key switch
            {
                nameof(@string) => @string,
                nameof(number) => number,
                nameof(date) or "Date" => date,
                nameof(boolean) => boolean,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }
}
