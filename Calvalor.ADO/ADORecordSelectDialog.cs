/*
 * Lets the user pick rows of a DataTable from a read-only, full-row grid; when the form is shown
 * modally, OK or Enter and Abbrechen or Escape close it with their dialog result, and after OK the
 * caller reads the chosen rows from SelectedRows.
 */
using System.Data;
using System.Windows.Forms;

namespace Calvalor.ADO
{
    /// <summary>
    /// Listet die Zeilen eines RecordSets zur Auswahl; OK übernimmt die markierten Zeilen.
    /// </summary>
    internal class ADORecordSelectDialog : Form
    {
        internal readonly DataGridView Grid;

        internal ADORecordSelectDialog(string windowTitle, DataTable table, bool multiSelect)
        {
            Text = windowTitle;
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                DataSource = table,
                ReadOnly = true,
                AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = multiSelect
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(Grid);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Sorts by grid index because SelectedRows does not come in display order, then unwraps
        /// each bound DataRowView to its DataRow.
        /// </summary>
        internal List<DataRow> SelectedRows => Grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index)
            .Select(row => ((DataRowView)row.DataBoundItem).Row).ToList();
    }
}
