/*
 * Exception that carries the name of a parameter that could not be applied. The one-argument
 * constructor supplies a German default message naming that parameter, and every constructor
 * chains to the three-argument one.
 */
using System;

namespace Calvalor.ADO.Exceptions
{
    public class ApplyObjectFailedException : Exception
    {
        public string ParameterName { get; }

        public ApplyObjectFailedException(string paramName) : this(paramName, $"Der Parameter '{paramName}' konnte nicht angewendet werden")
        {
        }
        public ApplyObjectFailedException(string paramName, String message) : this(paramName, message, null)
        {
        }

        public ApplyObjectFailedException(string paramName, String message, Exception innerException) : base(message, innerException)
        {
            this.ParameterName = paramName;
        }
    }
}
