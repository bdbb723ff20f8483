using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Extensions;
using System.Collections;
using System.Linq;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Datenbanktyp
/// </summary>
[SDKEnumClass]
public class DBTableType : EnumIntBase
{
    /// <summary>
    /// Standard-Datenbanktabelle
    /// </summary>
    public static DBTableType Table { get; } = new DBTableType(0, "Datenbanktabelle");

    /// <summary>
    /// Datenbank-Sicht
    /// </summary>
    public static DBTableType View { get; } = new DBTableType(1, "Datenbanksicht");

    /// <summary>
    /// Erstellt einen neuen EnumIntBase.
    /// </summary>
    /// <param name="id">Die ID.</param>
    /// <param name="name">Der Name.</param>
    public DBTableType(int id, string name) : base(id, name)
    {
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    public static DBTableType Flags([SDKParam(typeof(DBTableType[]), IsParam = true)] IList flags)
    {
        // A null list yields null and no combined value is created.
        if (flags is null)
        {
            return null;
        }

        return new DBTableType(flags.ToArray<DBTableType>());
    }

    /// <summary>
    /// Erstellt ein EnumIntBase mit den Kombinationen aus Flags.
    /// </summary>
    /// <param name="flags">Die Flags.</param>
    private DBTableType(EnumIntBase[] flags) : base(flags)
    {}

    /// <summary>
    /// Only 0 for a table and 1 for a view are known. Any other table type id throws
    /// ArgumentOutOfRangeException, so a new kind of database object needs its own case.
    /// </summary>
    internal static DBTableType GetFromInt(int id)
    {
        return id switch
        {
            0 => Table,
            1 => View,
            _ => throw new System.ArgumentOutOfRangeException()
        };
    }
}
