// Stand-in for the CRM client's COM wrapper base: the interfaces the SDK wrappers implement,
// with only the members they implement.
using System.Windows.Forms;

namespace combitCRM.SDK.WindowsClient.Shared.SDK.Interfaces
{
    public interface IProject
    {
    }

    public interface ICRMApplication
    {
        IProject CurrentProject { get; }
        string DBServerName { get; }
        string AppTitle { get; }
        string Decrypt(string input, string key);
        string Encrypt(string input, string key);
        DialogResult DialogMessageBox(string message, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon, nint parentHandle);
    }
}
