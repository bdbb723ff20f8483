using System;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.Shared
{
    /// <summary>
    ///     Basisklasse eines Ergebniswertes einer Methode, welche anhand eines Schalters vorher testen kann, ob der
    ///     Methodenaufruf erfolgslos wäre.
    ///     <para>
    ///         Durch die Verwendung dieser Klasse als Rückgabewert einer Methode ist es möglich, einen Methodenaufruf als
    ///         <b>try</b> anzusehen, ohne dabei zusätzlich den aufgefangenen Methodenaufruf auch noch an den Aufrufer
    ///         zu melden welche Parameter er hat. Somit sind auch output-Parameter unsinnig, sofern man dieses Pattern
    ///         verwenden möchte.
    ///     </para>
    /// </summary>
    [SDKClass(availability: SDKAvailability.Scripts)]
    public class TryResult<T>
    {
        /// <summary>
        ///     Liefert das Ergebnis einer Methodenausführung, sofern diese erfolgreich verlaufen ist, oder <see langword="null" />,
        ///     wenn dies nicht der Fall ist.
        /// </summary>
        public T? result { get; }

        /// <summary>
        ///     Die Eigenschaft steht in zukünftigen Versionen <b>eventuell nicht mehr zur Verfügung</b> und sollte nicht mehr
        ///     verwendet werden,
        ///     da diese durch die Eigenschaft <c>result</c> ersetzt wurde.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link result} ersetzt wurde.")]
        public T? Result => result;

        /// <summary>
        ///     Ermittelt, ob der Methodenaufruf erfoglreich ausgeführt wurde.
        /// </summary>
        public bool isSuccessful { get; }

        /// <summary>
        ///     Die Eigenschaft steht in zukünftigen Versionen <b>eventuell nicht mehr zur Verfügung</b> und sollte nicht mehr
        ///     verwendet werden,
        ///     da diese durch die Eigenschaft <c>isSuccessful</c> ersetzt wurde.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link isSuccessful} ersetzt wurde.")]
        public bool IsSuccessful => isSuccessful;

        /// <summary>
        /// Both values are stored exactly as passed and never checked against each other, so a
        /// non-null result can come with isSuccessful false. Scripts should test isSuccessful
        /// first. Both stay read-only afterwards, and the capitalised properties only forward to
        /// them.
        /// </summary>
        [SDKIgnore]
        public TryResult(T? result, bool isSuccessful)
        {
            // For an unconstrained value type T, T? is just T, so a failed call still carries a
            // value such as 0 rather than null.
            this.result = result;
            this.isSuccessful = isSuccessful;
        }
    }
}
