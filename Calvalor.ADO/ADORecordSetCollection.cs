/*
 * Wraps a list of record sets as a read-only collection and disposes each member when the
 * collection is disposed. ReadOnlyCollection keeps the passed list rather than a copy, so later
 * changes to it show through.
 */
using System;
using System.Collections.Generic;

namespace Calvalor.ADO
{
    /// <summary>
    /// Schreibgeschützte Sammlung von ADORecordSet-Objekten, die gemeinsam freigegeben werden können.
    /// </summary>
    public class ADORecordSetCollection : System.Collections.ObjectModel.ReadOnlyCollection<ADORecordSet>, IDisposable
    {
        public ADORecordSetCollection(IList<ADORecordSet> list)
            :base(list)
        {
        }

        public void Dispose()
        {
            if (Items == null)
                return;

            foreach (var item in Items)
            {
                item.Dispose();
            }
        }
    }
}
