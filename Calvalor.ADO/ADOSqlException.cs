/*
 * Turns SqlException, Win32Exception and other exceptions into one exception type that carries a
 * plain message, a formatted message and an error code, keeping the source as inner exception. For
 * a SqlException, the errors of class above 10 are joined line by line, and in the formatted text
 * each is preceded by a header with number, class, state, procedure and line. If no error
 * qualifies, the exception's own message is used instead.
 */
using System.Data.SqlClient;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Calvalor.ADO
{
    public sealed class ADOSqlException : Exception
    {
        public string FormattedMessage { get; }
        public int ErrorCode { get; }


        internal ADOSqlException() : base()
        {
        }


        internal ADOSqlException(string message) : base(message)
        {
        }


        internal ADOSqlException(string message, Exception innerException) : base(message, innerException)
        {
        }


        /// <summary>
        /// Without a separate formatted text, the message serves as both texts.
        /// </summary>
        internal ADOSqlException(string message, int errorCode, Exception innerException) : base(message, innerException)
        {
            FormattedMessage=message;
            ErrorCode = errorCode;
        }

        internal ADOSqlException(string message, string formattedMessage, int errorCode, Exception innerException) : base(message, innerException)
        {
            FormattedMessage = formattedMessage;
            ErrorCode = errorCode;
        }

        internal static ADOSqlException CreateNew(SqlException sqlException)
        {
            var errorCount = sqlException.Errors?.Count ?? 0;
            if (errorCount > 0)
            {
                var message = new StringBuilder();
                var formattedMessage = new StringBuilder();
                for (var i = 0; i < errorCount; i++)
                {
                    var error = sqlException.Errors[i];
                    // Class 10 and below are informational messages in SQL Server, so only errors
                    // above it are reported; errors of class 0 and 16 yield only the class-16
                    // text.
                    if (error.Class > 10)
                    {
                        // The newline goes before every entry but the first, so neither text ends
                        // with a newline.
                        if (message.Length > 0)
                        {
                            message.Append(Environment.NewLine);
                            formattedMessage.Append(Environment.NewLine);
                        }

                        message.Append(error.Message);
                        formattedMessage.AppendFormat("Nachricht {0}, Stufe {1}, Status {2}, Prozedur {3}, Zeile {4}", error.Number, error.Class, error.State, error.Procedure, error.LineNumber);
                        formattedMessage.AppendFormat("{0}{1}", Environment.NewLine, error.Message);
                    }
                }

                if (message.Length > 0)
                {
                    return new ADOSqlException(message.ToString(), formattedMessage.ToString(), sqlException.ErrorCode, sqlException);
                }
            }

            return new ADOSqlException(sqlException.Message, sqlException.ErrorCode, sqlException);
        }

        internal static ADOSqlException CreateNew(Win32Exception exception)
        {
            return new ADOSqlException(exception.Message, exception.ErrorCode, exception);
        }


        internal static ADOSqlException CreateNew(Exception exception)
        {
            // HResult serves as the code for exceptions that have no dedicated error code.
            return new ADOSqlException(exception.Message, exception.HResult, exception);
        }
    }
}
