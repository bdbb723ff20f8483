using System;

namespace Calvalor.ADO.Core
{
    public sealed class ADOOptions
    {
        private StringComparer? adoFldAssignmentStringComparer;
        public ADOOptions()
        { }

        public bool ADOSqlExceptionOutput { get; set; } = ADODefaultOptions.CleanSqlExceptionOutput;

        /// <summary>
        /// Der StringComparer für alle ADOFldAssignemnt, welche nicht mit s_ ,o_ oder a_ beginnen
        /// </summary>
        public StringComparer ADOFldAssignmentStringComparer
        {
            // The first read copies the shared default into this instance, so later changes to the
            // default no longer reach it; assigning null makes the next read fetch the default
            // again.
            get { return adoFldAssignmentStringComparer ??= ADODefaultOptions.ADOFldAssignmentStringComparer; }
            set { adoFldAssignmentStringComparer = value; }
        }

    }
}
