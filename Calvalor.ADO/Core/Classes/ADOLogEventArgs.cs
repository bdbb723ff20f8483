using Calvalor.ADO.Core.Enums;

namespace Calvalor.ADO.Core.Classes
{
    /// <summary>
    /// Payload for a log event; Exception is meant for LogLevel Error. For the read commands listed
    /// below, LineNumber stays 0 and MemberName stays null, so handlers must accept both.
    /// </summary>
    public class ADOLogEventArgs : EventArgs
    {
        /// <summary>
        /// Die Log-Nachricht (erklärend)
        /// </summary>
        public string? Message { get; set; }

        /// <summary>
        /// ein ADOLogLevel (Debug, Info, Warning, Error)
        /// </summary>
        public ADOLogLevel LogLevel { get; set; }

        /// <summary>
        /// weitere Details der Exception, wenn es auf Error gestellt ist
        /// </summary>
        public Exception? Exception { get; set; }

        /// <summary>
        /// Die Zeilennummer, von wo der Log aufgerufen wurde
        /// (nicht bei read commands, <see cref="ADOSqlCommand.ADOResult"/>, <see cref="ADOSqlCommand.ADODataTable"/>, <see cref="ADOSqlCommand.ADODataTablesAsDataSet"/>, <see cref="ADOSqlCommand.ADODataRowCollection"/>, <see cref="ADOSqlCommand.ADOExecutionHasData"/>)
        /// </summary>
        public int LineNumber { get; set; }
        /// <summary>
        /// Die Methode, von wo der Log aufgerufen wurde
        /// (nicht bei read commands, <see cref="ADOSqlCommand.ADOResult"/>, <see cref="ADOSqlCommand.ADODataTable"/>, <see cref="ADOSqlCommand.ADODataTablesAsDataSet"/>, <see cref="ADOSqlCommand.ADODataRowCollection"/>, <see cref="ADOSqlCommand.ADOExecutionHasData"/>)
        /// </summary>
        public string MemberName { get; set; }

    }
}
