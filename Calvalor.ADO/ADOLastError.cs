using System;

namespace Calvalor.ADO
{
    /// <summary>
    /// Kapselt die Infos objekt zum letzten Fehler, der in ADO Objekten auftrat 
    /// </summary>
    public class ADOLastError
    {
        /// <summary>
        /// Holds details of the most recent error raised by an ADO object.
        /// </summary>
        public long ErrorCode { get; internal set; }
        public string ErrorText { get; internal set; }
        public string ErrorTextFormatted { get; internal set; }
        /// <summary>
        /// Keeps the original exception so the caller can inspect more than the text.
        /// </summary>
        public Exception ErrorException { get; internal set; }
    }
}
