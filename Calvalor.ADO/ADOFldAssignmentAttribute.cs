/*
 * Marks a property with the column name it maps to when an object fills a new record, plus an
 * optional format string.
 */
using System;

namespace Calvalor.ADO
{
    public class ADOFldAssignmentAttribute : Attribute
    {
        public string FldName { get; set; }

        public string Format { get; set; }

        public ADOFldAssignmentAttribute()
        {

        }

        public ADOFldAssignmentAttribute(string fldName, string format = "")
        {
            this.FldName = fldName;
            this.Format = format;
        }
    }
}
