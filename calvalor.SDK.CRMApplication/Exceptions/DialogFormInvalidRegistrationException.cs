using System;

namespace calvalor.SDK.CRMApplication.Exceptions
{
    /// <summary>
    /// Exception für ungültige Registrierung eine Dialogs (falsche Rückgabenkennung o.ä.)
    /// </summary>
    internal class DialogFormInvalidRegistrationException : Exception
    {

        // Creates a new DialogFormInvalidRegistrationException with its message
        // string set to the empty string, its InnerException property
        // set to null, and its HelpLink and ErrorCode properties set to default values.
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public DialogFormInvalidRegistrationException()
        {
        }

        // Creates a new DialogFormInvalidRegistrationException with its message
        // string set to message, its InnerException property
        // set to null, and its HelpLink and ErrorCode properties set to default values.

        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public DialogFormInvalidRegistrationException(string message)
            : base(message) 
        {
        }

        // Creates a new DialogFormInvalidRegistrationException with a specified error message and
        // a reference to the inner exception that is the cause of this exception.
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public DialogFormInvalidRegistrationException(string message, Exception innerException)
            : base(message, innerException) {}

    }
}
