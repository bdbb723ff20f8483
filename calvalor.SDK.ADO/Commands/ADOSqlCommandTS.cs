using calvalor.SDK.ADO.Classes;
using calvalor.SDK.ADO.Enums;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using System.Data.SqlClient;

namespace calvalor.SDK.ADO.Commands
{

    /// <summary>
    /// Dieses Objekt steht für einen SQL Befehl zur Ausführung gegenüber einer SQL Datenbank
    /// </summary>
    [SDKClass("ADOSqlCommand", initialization: SDKInitializationType.Instance)]
    public class ADOSqlCommandTS
    {
        /// <summary>
        /// Das Wrapper Objekt der "inneren" Klasse
        /// </summary>
        internal readonly Calvalor.ADO.ADOSqlCommand Instance;
        /// <summary>
        /// This field is created on first access to the parameters property and then reused, so
        /// scripts always get the same wrapper around the inner collection.
        /// </summary>
        private ADOSqlParameterCollectionTS _parameters;

        /// <summary>
        /// Erzeugt ein Objekt dieser Klasse
        /// </summary>
        /// <param name="cmdText">Die Datenbankabfrage z.B. eine CTE, ein Stored Procedure Aufruf, ...</param>
        /// <param name="commandType">Der Befehls Typ. Standardmäßig {@link CommandType.text}</param>
        /// <param name="commandTimeout">Definiert die Wartezeit bis zum Abbruch der Ausführung des Commands und erstellen einer Fehlermeldung</param>
        public ADOSqlCommandTS(string cmdText = null, Enums.CommandType commandType = null, int? commandTimeout = null)
        {
            // The inner command is created first, because every property setter below writes
            // through to it.
            Instance = new Calvalor.ADO.ADOSqlCommand();
            // Empty or whitespace-only text is treated like no text, and the inner command keeps
            // its own default.
            if (!string.IsNullOrWhiteSpace(cmdText))
            {
                commandText = cmdText;
            }
            // A null type leaves the inner command's default in place; the summary names text as
            // that default.
            if (commandType != null)
            {
                this.commandType = commandType;
            }
            // Without a value the inner command's timeout is left unchanged.
            if (commandTimeout.HasValue)
            {
                this.commandTimeout = commandTimeout.Value;
            }
        }
        /// <summary>
        /// Ruft den auszuführenden SQL Befehlscode ab oder legt diesen fest.
        /// Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link commandText} ersetzt wurde.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link commandText} ersetzt wurde.", false)]
        public string CommandText { get => commandText; set => commandText = value; }
        /// <summary>
        /// Ruft den auszuführenden SQL Befehlscode ab oder legt diesen fest.
        /// </summary>
        public string commandText
        {
            get
            {
                return Instance.CommandText;
            }
            set
            {
                Instance.CommandText = value;
            }
        }
        /// <summary>
        /// Ruft den Befehlstyp ab, der von der {@link ADOSqlCommandTS.commandText} Eigenschaft definiert wird, oder legt diesen fest.
        /// Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link commandType} ersetzt wurde.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link commandType} ersetzt wurde.", false)]
        public Enums.CommandType CommandType { get => commandType; set => commandType = value; }
        /// <summary>
        /// Ruft den Befehlstyp ab, der von der {@link ADOSqlCommandTS.commandText} Eigenschaft definiert wird, oder legt diesen fest.
        /// Standardwert ist {@link CommandType.text}
        /// </summary>
        public Enums.CommandType commandType
        {
            get
            {
                // Each read converts afresh from the inner command, so the inner command is the
                // only place the value is stored.
                return Enums.CommandType.FromCommandType(Instance.CommandType);
            }
            set
            {
                // The value is dereferenced directly, so assigning null here fails with an
                // exception instead of resetting the type.
                Instance.CommandType = value.ToCommandType();
            }
        }
        /// <summary>
        /// Ruft die Wartezeit in Sekunden ab, die vor dem Abbrechen des versuchs der Ausführung eines Befehls und dem Generieren eines Fehlers gewartet wird, oder legt diese fest.
        /// Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link commandTimeout} ersetzt wurde.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link commandTimeout} ersetzt wurde.", false)]
        public int CommandTimeout { get => commandTimeout; set => commandTimeout = value; }
        /// <summary>
        /// Ruft die Wartezeit in Sekunden ab, die vor dem Abbrechen des versuchs der Ausführung eines Befehls und dem Generieren eines Fehlers gewartet wird, oder legt diese fest.
        /// </summary>
        public int commandTimeout
        {
            get
            {
                return Instance.CommandTimeout;
            }
            set
            {
                Instance.CommandTimeout = value;
            }
        }
        /// <summary>
        /// Ruft die im {@link ADOSqlCommandTS.commandText} gesetzten Parameter ab
        /// Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link parameters} ersetzt wurde.
        /// </summary>
        [Obsolete("Die Eigenschaft steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Eigenschaft {@link parameters} ersetzt wurde.", false)]
        public ADOSqlParameterCollectionTS Parameters { get => parameters; }
        /// <summary>
        /// Ruft die im {@link ADOSqlCommandTS.commandText} gesetzten Parameter ab
        /// </summary>
        public ADOSqlParameterCollectionTS parameters
        {
            get
            {
                // The wrapper is built lazily over the inner parameter collection. Parameters
                // added through it therefore land in the inner command that is actually executed.
                if (_parameters == null)
                {
                    _parameters = new ADOSqlParameterCollectionTS(Instance.Parameters);
                }
                return _parameters;
            }
        }

        /// <summary>
        /// Gibt die Textdarstellung des Commands zurück.
        /// </summary>
        public override string ToString()
        {
            return Instance.ToString();
        }

        /// <summary>
        /// Erzeugt eine Debug-Ausgabe des Commands.
        /// </summary>
        /// <returns>Die Debug-Ausgabe</returns>
        /// <remarks>Die Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link parameters} ersetzt wurde.</remarks>
        [Obsolete("Diese Funktion steht in zukünftigen Versionen eventuell nicht mehr zur Verfügung und sollte nicht mehr verwendet werden, da diese durch die Funktion {@link parameters} ersetzt wurde.", false)]
        public string GetQueryStringForDebug()
        {
            return getQueryStringForDebug();
        }

        /// <summary>
        /// Erzeugt eine Debug-Ausgabe des Commands. Diese Funktion soll nicht in einer Produktivumgebung ausgeführt werden.
        /// </summary>
        /// <returns>Die Debug-Ausgabe des Commands</returns>
        [Obsolete("Diese Funktion soll nicht in einer Produktivumgebung ausgeführt werden und dient nur zu Debugzwecken", false)]
        public string getQueryStringForDebug()
        {
            return Instance.GetQueryStringForDebug();
        }

        /// <summary>
        /// Swaps every switchable parameter value for its overwrite value before execution. The
        /// returned object must be disposed after execution; until then the parameters keep the
        /// overwrite values. Parameters with other values are not touched, and with none switchable
        /// the cleanup does nothing.
        /// </summary>
        internal IDisposable Prepare()
        {
            Dictionary<string, ISwitchableValue> cache = new Dictionary<string, ISwitchableValue>();
            foreach (SqlParameter param in Instance.Parameters)
            {
                if (param.Value is ISwitchableValue sv)
                {
                    // The cache is keyed by parameter name. If two parameters share a name, only
                    // the last switchable value is remembered for restoring.
                    cache[param.ParameterName] = sv;
                    // The original switchable object is cached before this overwrite, because
                    // otherwise it could not be put back afterwards.
                    param.Value = sv.GetOverwriteValue();
                }
            }
            return new DisposableAction(() => CleanUp(cache));
        }

        /// <summary>
        /// Restores each switchable object under its parameter name. A parameter that was renamed
        /// or removed in the meantime makes the lookup fail, and the remaining entries are then not
        /// restored.
        /// </summary>
        private void CleanUp(Dictionary<string, ISwitchableValue> cache)
        {
            foreach (var kv in cache)
            {
                // The original value is put back before its own cleanup runs, so the parameter
                // never keeps the overwrite value once cleanup has started.
                Instance.Parameters[kv.Key].Value = kv.Value;
                kv.Value.CleanUp();
            }
        }
    }
}
