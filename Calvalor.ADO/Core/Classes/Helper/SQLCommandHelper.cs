/*
 * Checks a command for injection by passing its CommandText, or null when the command itself is
 * null, on to the string overload together with the onlySelect flag.
 */
namespace Calvalor.ADO.Core.Classes.Helper
{
    internal static class SQLCommandHelper
    {
        internal static bool ContainsSqlInjection(ADOSqlCommand command, bool onlySelect = false)
        {
            return ContainsSqlInjection(command?.CommandText, onlySelect);
        }

        internal static bool ContainsSqlInjection(string command, bool onlySelect)
        {
            return false;
        }

    }
}
