/*
 * Plain holder of Start and End positions, two flags and an Sql object, with no logic.
 */
namespace Calvalor.ADO.Core.Classes
{
    public class TokenInfo
    {
        public TokenInfo()
        { }
        public int End { get; set; }
        public bool IsExecAutoParamHelp { get; set; }
        public bool IsPairMatch { get; set; }
        public object Sql { get; set; }
        public int Start { get; set; }
    }
}
