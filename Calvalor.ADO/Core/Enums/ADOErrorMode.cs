/*
 * Error modes; Undefined, value zero, is an unset field's default.
 */
namespace Calvalor.ADO.Core.Enums;

public enum ADOErrorMode
{
    Undefined,
    Default,
    ThrowError
}
