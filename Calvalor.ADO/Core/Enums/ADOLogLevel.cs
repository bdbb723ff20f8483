/*
 * Four log severities, Debug to Error, with the values zero to three.
 */
namespace Calvalor.ADO.Core.Enums;

public enum ADOLogLevel { Debug, Info, Warning, Error }
