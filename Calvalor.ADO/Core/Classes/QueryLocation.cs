/*
 * Splits a dotted table name of one to four parts into server, database, schema and table. Parts
 * are filled from the right, so the last part is always the table. The Clean properties return
 * each part with all square brackets removed, and ToString joins the raw parts back. Splitting
 * happens on every dot, so a bracketed name that contains a dot, such as [a.b], is cut in two.
 */
namespace Calvalor.ADO.Core.Classes
{
    internal class QueryLocation
    {
        public string Server { get; private set; }
        /// <summary>
        /// Server stays null for names with fewer than four parts, so CleanServer is null too.
        /// </summary>
        public string CleanServer { get => Server?.Replace("[", string.Empty).Replace("]", string.Empty); }
        public string? Database { get; private set; }
        public string? CleanDatabase { get => Database?.Replace("[", string.Empty).Replace("]", string.Empty); }
        public string? Schema { get; private set; }
        public string? CleanSchema { get => Schema?.Replace("[", string.Empty).Replace("]", string.Empty); }
        public string? Table { get; private set; }
        public string? CleanTable { get => Table?.Replace("[", string.Empty).Replace("]", string.Empty); }

        /// <summary>
        /// Null or empty input returns an instance with every part null. Five or more parts throw
        /// InvalidOperationException.
        /// </summary>
        public static QueryLocation GetQueryLocationFromTableName(string tableName)
        {
            QueryLocation ret = new QueryLocation();
            if (!string.IsNullOrEmpty(tableName))
            {
                var tableNameParts = tableName.Split('.');
                if (tableNameParts != null)
                {
                    // For example, "dbo.Users" has two parts and gives Schema dbo and Table Users,
                    // while "srv.db.dbo.Users" fills all four.
                    if (tableNameParts.Count() == 1)
                    { ret.Table = tableNameParts[0]; }
                    else if (tableNameParts.Count() == 2)
                    {
                        ret.Schema = tableNameParts[0];
                        ret.Table = tableNameParts[1];
                    }
                    else if (tableNameParts.Count() == 3)
                    {
                        ret.Database = tableNameParts[0];
                        ret.Schema = tableNameParts[1];
                        ret.Table = tableNameParts[2];
                    }
                    else if (tableNameParts.Count() == 4)
                    {
                        ret.Server = tableNameParts[0];
                        ret.Database = tableNameParts[1];
                        ret.Schema = tableNameParts[2];
                        ret.Table = tableNameParts[3];
                    }
                    else
                    { throw new InvalidOperationException("TableName could not be identified '" + tableName + "'"); }
                }
            }
            return ret;
        }

        /// <summary>
        /// The raw parts are used here, not the Clean ones, so a name parsed from "[db].[dbo].[T]"
        /// prints back with its brackets.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            // Leading parts that are null or whitespace are left out with their dot; an empty part
            // after a given one keeps its dot, e.g. "db..t" prints back as "db..t".
            ret += (String.IsNullOrWhiteSpace(Server) ? "" : Server + ".");
            ret += (String.IsNullOrWhiteSpace(Database) ? (ret == "" ? "" : ".") : Database + ".");
            ret += (String.IsNullOrWhiteSpace(Schema) ? (ret == "" ? "" : ".") : Schema + ".");
            ret += Table;
            return ret;
        }

    }
}
