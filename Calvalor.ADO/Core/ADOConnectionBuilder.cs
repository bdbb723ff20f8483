/*
 * Holds SQL Server connection settings and turns them into a connection string through
 * SqlConnectionStringBuilder. Settings come either from constructor arguments or from parsing an
 * existing connection string with one case-insensitive regex, where each alternative captures one
 * known key. ConnectionString is rebuilt from the current properties on every read, so
 * TestConnection and other callers see later changes. Copy duplicates the settings through the
 * full constructor.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace Calvalor.ADO.Core
{
    public class ADOConnectionBuilder
    {
        public string ApplicationName { get; set; } = "Calvalor.ADO.Core";
        /// <summary>
        /// Server, database, login mode and credentials have internal setters, so outside the
        /// assembly only the constructors set them; ApplicationName, Timeout and
        /// TrustServerCertificate stay publicly settable.
        /// </summary>
        public string Server { get; internal set; }
        public string Database { get; internal set; }
        public bool WindowsLogin { get; internal set; } = false;
        public string Username { get; internal set; }
        public string Password { get; internal set; }
        /// <summary>
        /// Passed to ConnectTimeout, which is measured in seconds.
        /// </summary>
        public int Timeout { get; set; } = 15;

        public bool TrustServerCertificate { get; set; } = false;

        public ADOConnectionBuilder(String applicationName, String server, String database, bool windowsLogin, String username, String password, int timeout = 15)
        {
            this.ApplicationName = applicationName;
            this.Server = server;
            this.Database = database;
            this.WindowsLogin = windowsLogin;
            this.Username = username;
            this.Password = password;
            this.Timeout = timeout;
        }

        /// <summary>
        /// Passes null credentials; ConnectionString writes credentials only when integrated
        /// security is off, and then as empty strings.
        /// </summary>
        public ADOConnectionBuilder(String applicationName, String server, String database, bool windowsLogin, int timeout = 15) : this(applicationName, server, database, windowsLogin, null, null, timeout)
        {
            
        }
        /// <summary>
        /// Leaves server, database and credentials null, so TestConnection throws until an internal
        /// caller sets Server.
        /// </summary>
        internal ADOConnectionBuilder(string applicationName, int timeout = 15)
        {
            this.ApplicationName = applicationName;
            this.Timeout = timeout;
        }

        /// <summary>
        /// Null or whitespace input keeps all defaults. Keys the regex does not recognise are
        /// ignored, and keys it does not find keep their defaults.
        /// </summary>
        public ADOConnectionBuilder(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString) == false)
            {
                var resultBuilder = new StringBuilder();
                // [0] return the complete, iterative content of ApplicationName
                resultBuilder.Append(@"(Application Name(?:(?:='"")|(?:="")|(?:=)){0,1}(?<applicationName>.+?)(?:""';|""'$|"";|""$|;|$))");
                // split the groups accordingly
                resultBuilder.Append(@"|");
                // DataSource/ Server Filter
                resultBuilder.Append(@"(((Data Source)|(Server))=(?<dataSource>[^;]*))");
                // The Application Name alternative takes an optional = with an optional quote,
                // then lazily captures up to a closing quote plus ; or the end. For example,
                // Application Name="My App"; captures My App without the quotes. The other
                // alternatives capture up to the next semicolon, so a quoted value keeps its
                // quotes, and a value containing ; is cut short.
                resultBuilder.Append(@"|");
                // Database/InitialCatalog Filter
                resultBuilder.Append(@"(Initial Catalog=(?<initialCatalog>[^;]*))");
                resultBuilder.Append(@"|");
                // Username Filter
                resultBuilder.Append(@"(User ID=(?<userId>[^;]*))");
                resultBuilder.Append(@"|");
                // Password Filter
                resultBuilder.Append(@"(Password=(?<password>[^;]*))");
                resultBuilder.Append(@"|");
                // Windows Login Filter
                resultBuilder.Append(@"(Integrated Security=(?<integratedSecurity>[^;]*))");
                resultBuilder.Append(@"|");
                // Timeout Filter
                resultBuilder.Append(@"(Connect Timeout=(?<connectTimeout>[^;]*))");
                resultBuilder.Append(@"|");
                // Trust Server Certificate Filter
                resultBuilder.Append(@"(TrustServerCertificate=(?<trustServerCertificate>[^;]*))");
                            
                // Key names match in any case, e.g. "server=x". Only the listed spellings are
                // recognised, so Database= or UID= leave Database and Username unset.
                var regex = new Regex(resultBuilder.ToString(), RegexOptions.IgnoreCase);

                if (regex.IsMatch(connectionString))
                {
                    var matches = regex.Matches(connectionString);

                    // Each match covers one key=value pair, and the matches are applied in order,
                    // so a key that appears twice ends with its last value.
                    foreach (Match match in matches)
                    {
                        var groups = match.Groups;

                        // GetGroupNames also returns numbered groups such as "0"; their values
                        // match no case and fall through the switch.
                        foreach (var groupName in regex.GetGroupNames())
                        {
                            var currentGroup = groups[groupName];

                            // Empty or whitespace values are skipped, so "Password=;" leaves
                            // Password unchanged.
                            if (!string.IsNullOrWhiteSpace(currentGroup.Value))
                            {
                                if (currentGroup.Success)
                                {
                                    switch (groupName)
                                    {
                                        case "applicationName":
                                            this.ApplicationName = currentGroup.Value;
                                            break;
                                        case "dataSource":  
                                            this.Server = currentGroup.Value;
                                            break;
                                        case "initialCatalog":  
                                            this.Database = currentGroup.Value;
                                            break;
                                        case "userId":  
                                            this.Username = currentGroup.Value;
                                            break;
                                        case "password":    
                                            this.Password = currentGroup.Value;
                                            break;
                                        case "integratedSecurity":  
                                            // bool.TryParse accepts only true or false in any
                                            // case, so values such as SSPI or yes leave
                                            // WindowsLogin false.
                                            if(bool.TryParse(currentGroup.Value, out var isWindowsLogin)) this.WindowsLogin = isWindowsLogin;
                                            break;
                                        case "connectTimeout":    
                                            // A non-numeric timeout leaves the default of 15
                                            // seconds in place.
                                            if (int.TryParse(currentGroup.Value, out var timeout)) this.Timeout = timeout;
                                            break;
                                        case "trustServerCertificate": 
                                            if (bool.TryParse(currentGroup.Value, out var trustServerCert)) this.TrustServerCertificate = trustServerCert;
                                            break;
                                    }
                                }
                            }

                        }// foreach (var groupName in regex.GetGroupNames())
                    }
                }
            }
        }
                
        /// <summary>
        /// Opens a connection and disposes it right away to check the settings; any exception from
        /// Open reaches the caller. A missing server is rejected before any connection attempt.
        /// </summary>
        public void TestConnection()
        {
            if (string.IsNullOrWhiteSpace(this.Server))
                throw new InvalidOperationException("Verbindung konnte nicht aufgebaut werden, da kein Datenbankserver angegeben wurde.");

            using (var connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
            }
        }

        internal ADOConnectionBuilder Copy()
        {
            return new ADOConnectionBuilder(ApplicationName, Server, Database, WindowsLogin, Username, Password, Timeout);
        }

        /// <summary>
        /// Rebuilt on each read from the current property values; nothing is cached.
        /// </summary>
        public string ConnectionString
        {
            get {
                var builder = new SqlConnectionStringBuilder();

                var appName = this.ApplicationName;

                if (string.IsNullOrWhiteSpace(appName) == false)
                {
	                const int MaxAppNameLength = 128;
	                // Names longer than 128 characters are cut, e.g. a 200-character name keeps
	                // its first 128.
	                if (appName.Length > MaxAppNameLength)
	                {
		                appName = appName.Substring(0, MaxAppNameLength);
	                }
                }
                
                // Null values are written as empty strings.
                builder.ApplicationName = appName ?? String.Empty;
                builder.DataSource = this.Server ?? String.Empty;
                builder.InitialCatalog = this.Database ?? String.Empty;
                builder.ConnectTimeout = this.Timeout;

                builder.IntegratedSecurity = this.WindowsLogin;

                // With Windows login, username and password are left out of the connection string
                // entirely.
                if (!builder.IntegratedSecurity)
                {
                    builder.UserID = this.Username ?? String.Empty;
                    builder.Password = this.Password ?? String.Empty;
                }
                
                // Drops the password from the connection's ConnectionString once it is opened.
                builder.PersistSecurityInfo = false;
                builder.MultipleActiveResultSets = false;
                // Pooling is keyed on the exact connection string, so builders with identical
                // settings share pooled connections.
                builder.Pooling = true;

                // Set only when true, so false leaves the builder's default and the key stays out
                // of the string.
                if (this.TrustServerCertificate)
                {
                    builder.TrustServerCertificate = this.TrustServerCertificate;
                }
                
                return builder.ConnectionString;
            }
        }

    }
}
