// Stand-in for the CRM client: the event object a script event receives from the host.
using Calvalor.Scripting.SDKCore.Interfaces;

namespace CRMClient
{
    public class EventDispatch : IDispatch
    {
        public bool Cancel { get; set; }
        public string Data { get; set; }
        public ItemList<FieldChange> ChangedFields { get; set; } = new ItemList<FieldChange>();
        public Project Project { get; set; }
        public object Record1 { get; set; }
        public object Record2 { get; set; }
        public object View { get; set; }
    }

    public class FieldChange
    {
        public FieldChange(string fieldname, string contentOld, string contentNew)
        {
            Fieldname = fieldname;
            ContentOld = contentOld;
            ContentNew = contentNew;
        }

        public string Fieldname { get; }
        public string ContentOld { get; }
        public string ContentNew { get; }
    }
}
