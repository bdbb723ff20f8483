using System;

namespace Calvalor.ADO.Core
{
    /// <summary>
    /// Process-wide defaults used by every ADOOptions instance that has not set its own value.
    /// </summary>
    public static class ADODefaultOptions
    {
        /// <summary>
        /// Der StringComparer für alle ADOFldAssignemnt, welche nicht mit s_ ,o_ oder a_ beginnen
        /// </summary>
        public static StringComparer ADOFldAssignmentStringComparer
        {
            get
            {
                return adoFldAssignmentStringComparer;
            }
            set
            {
                // A null assignment is ignored, so this getter never returns null.
                if (value == null) { return; }
                adoFldAssignmentStringComparer = value;
            }
        }
        private static StringComparer adoFldAssignmentStringComparer = StringComparer.InvariantCultureIgnoreCase;

        public static bool CleanSqlExceptionOutput { get; set; } = false;
    }
}
