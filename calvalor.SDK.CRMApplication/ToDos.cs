using System.Threading.Tasks;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Alle Aufgaben im Zeitmanager.
    /// </summary>
    [SDKClassAttribute(null, null, SDKInitializationType.Internal, SDKAvailability.All, true, true, null, false)]
    public class ToDos : COMList<ToDo>
    {
        [SDKIgnore]
        public ToDos(object instance) : base(instance) { }

        /// <summary>
        /// Legt eine neue Aufgabe an.
        /// </summary>
        public async Task<ToDo> Add() => InvokeFunctionNoParamGetInstance<ToDo>("Add");

        /// <summary>
        /// Liefert die Aufgabe mit der angegebenen ID.
        /// </summary>
        public async Task<ToDo> ItemByUniqueID(string id) => InvokeFunctionGetInstance<ToDo>(new object[] { id }, "ItemByUniqueID");

        /// <summary>
        /// Löscht die Aufgabe an der Position in der Datenbank.
        /// </summary>
        public async Task<bool> Remove(int index) => InvokeFunction<bool>(new object[] { index }, "Remove");

        /// <summary>
        /// Löscht alle Aufgaben der Collection in der Datenbank.
        /// </summary>
        public async Task<bool> RemoveAll() => InvokeFunctionNoParam<bool>("RemoveAll");

        /// <summary>
        /// Filtert die Aufgaben.
        /// </summary>
        public async Task<bool> SetFilter(int filterType, string hostDatabase, int hostRecordId, string userName) =>
            InvokeFunction<bool>(new object[] { filterType, hostDatabase, hostRecordId, userName }, "SetFilter");
    }
}
