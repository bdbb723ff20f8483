using System;

namespace Calvalor.ADO
{
    /// <summary>
    /// Wird das Attribut ADOIgnoreAttribute auf eine Eigenschaft angewendet, wird diese Eigensachft beim Speichern von Werten in die Datenbank ignoriert. Dies ist z.B. von Bedeutung, wenn der Name der Eigenschaft nicht dem Fieldnamen entspricht und die `StringComparer`-Eigenschaft des Objektes ADOOptions von OrdinalIgnoreCase auf Ordinal umgestellt ist.
    /// </summary>
    public class ADOIgnoreAttribute : Attribute
    {
        /// <summary>
        /// Marks a property that FillRecordSetWithObject must skip when copying an object into a
        /// new row.
        /// </summary>
        public ADOIgnoreAttribute()
        {

        }
    }
}
