// Stand-in for the CRM client, a host program that can't be had here: a plain in-memory object
// model with the members the SDK wrappers call, answering from its own state and the arguments.
// Found under the ProgId the wrappers look up. A dialog answers as a user who confirms the
// default or the first choice; a test's own call may set CancelDialogs, Choice or
// WaitDialogAborted to answer otherwise.
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CRMClient
{
    [ProgId("cRM.Application")]
    public class Application
    {
        private const string Cancel = "$CANCEL$";
        private readonly string configStore;

        public Application()
        {
            AppDir = Path.Combine(Path.GetTempPath(), "crmclient-" + Guid.NewGuid().ToString("N"));
            configStore = Path.Combine(AppDir, "config");
            Directory.CreateDirectory(configStore);
            CurrentProject = new Project(this, "Standard");
        }

        /// <summary>When set, every dialog answers as a user who cancels it.</summary>
        public bool CancelDialogs { get; set; }

        /// <summary>The entry (from 0) a user picks in a choice dialog.</summary>
        public int Choice { get; set; }

        /// <summary>When set, the user has pressed the wait dialog's cancel button.</summary>
        public bool WaitDialogAborted { get; set; }

        public List<string> DebugLines { get; } = new List<string>();
        public List<string> SentMails { get; } = new List<string>();
        public List<int> InvokedMenus { get; } = new List<int>();
        public Dictionary<string, int> PerformanceCounters { get; } = new Dictionary<string, int>();

        public string AppDir { get; }
        public string AppTitle => "CRM";
        public string DBServerName => "127.0.0.1";
        public int Edition => 3;
        public int FileVersion => ProductVersion;
        public int MainWindowHandle => 0;
        public uint ProcessID => (uint)Process.GetCurrentProcess().Id;

        /// <summary>Major version in the high, minor version in the low 16 bits.</summary>
        public int ProductVersion { get; set; } = (12 << 16) | 5;
        public string ServerAppDir => AppDir;
        public string TempDir => Path.GetTempPath();
        public int TimeManagerType => 0;
        public bool TrialVersion => true;
        public int UILanguageID => 7;
        public bool Visible { get; set; } = true;
        public Project CurrentProject { get; private set; }
        public string WaitDialogText { get; private set; }
        public DialogFormObject DialogForm => new DialogFormObject();

        public Application GetcRMByProcessID(uint processId) => processId == ProcessID ? this : null;

        public Project Login(string projectFilePath, string userName, string password) =>
            CurrentProject = new Project(this, Path.GetFileNameWithoutExtension(projectFilePath)) { UserName = userName };

        public string ConvertHTML2PlainText(string html) =>
            WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));

        public string ConvertPlainText2HTML(string text) => WebUtility.HtmlEncode(text).Replace("\n", "<br>");

        public DateTime ConvertLocalToUTCDateTime(DateTime date) => date.ToUniversalTime();

        public DateTime ConvertUTCToLocalDateTime(DateTime date) => DateTime.SpecifyKind(date, DateTimeKind.Utc).ToLocalTime();

        public string CreateGUID() => Guid.NewGuid().ToString("B").ToUpperInvariant();

        public string CreateTempFile(string prefix, string extension, bool autoRemove)
        {
            string path = Path.Combine(TempDir, prefix + Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.'));
            File.WriteAllBytes(path, new byte[0]);
            return path;
        }

        public void DebugOutput(string output) => DebugLines.Add(output);

        public string StartWaitDlg(string text, bool cancel, long initialDelay) => WaitDialogText = text;

        public string SetWaitDlgText(string text) => WaitDialogText = text;

        public bool CheckAbortedWaitDlg() => WaitDialogText != null && WaitDialogAborted;

        public void EndWaitDlg() => WaitDialogText = null;

        /// <summary>The style adds up the buttons (low 4 bits) and the icon; the first button is the default.</summary>
        public int DialogMessageBox(string message, string title, int style, long parentHandle)
        {
            int buttons = style & 0x0F;
            if (CancelDialogs && buttons is 1 or 3 or 5)
            {
                return 2;
            }
            return buttons switch { 2 => 3, 3 => 6, 4 => 6, 5 => 4, _ => 1 };
        }

        public int DialogMessageBoxAuto(string message, string title, int style, string messageId, long parentHandle) =>
            DialogMessageBox(message, title, style, parentHandle);

        /// <summary>Choices are answered from 101 on; a cancelled box answers 0 or less.</summary>
        public int DialogChoiceMessageBox(string message, string title, string choices, int icon, bool enableCancel, long parentHandle) =>
            CancelDialogs ? 0 : 101 + Choice;

        public string DialogInputBox(string prompt, string title, string defaultValue, int inputType, int maxLength, long parentHandle) =>
            CancelDialogs ? Cancel : defaultValue;

        public string DialogInputBoxMultiline(string prompt, string title, string defaultValue, string syntaxColoring, int maxLength, long parentHandle) =>
            CancelDialogs ? Cancel : defaultValue;

        public string DialogSelectString(string message, string choices, int sort, bool multiSelect, bool filter, string profileKey, long parentHandle) =>
            CancelDialogs ? Cancel : choices.Split('\t')[Choice];

        public int DialogSelectColor(int currentColor, int defaultColor, long parentHandle) => CancelDialogs ? -1 : currentColor;

        public string DialogSelectDir(string title, bool openFileDialog, string initialPath, int flags, long parentHandle) =>
            CancelDialogs ? "" : initialPath;

        public string DialogSelectFile(string title, bool openFileDialog, string initialPath, string filter, int flags, long parentHandle) =>
            CancelDialogs ? "" : initialPath;

        /// <summary>The address comes back as given, tab-separated, with the fields the assistant adds.</summary>
        public string DialogAddressAssistant(int mode, string address) => CancelDialogs ? Cancel : address + "\t\t\t\t";

        public bool SendMail(string addresses, string subject, string content, string fileList, bool showDialog)
        {
            SentMails.Add($"{addresses}|{subject}|{content}|{fileList}");
            return true;
        }

        public string GetIniProfileString(string section, string property, string defaultValue, string iniFile)
        {
            string[] lines = File.Exists(iniFile) ? File.ReadAllLines(iniFile) : new string[0];
            int start = Array.FindIndex(lines, line => line.Trim().Equals($"[{section}]", StringComparison.OrdinalIgnoreCase));
            for (int i = start + 1; start >= 0 && i < lines.Length && !lines[i].TrimStart().StartsWith("["); i++)
            {
                string[] pair = lines[i].Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals(property, StringComparison.OrdinalIgnoreCase))
                {
                    return pair[1].Trim();
                }
            }
            return defaultValue;
        }

        public string SetIniProfileString(string section, string property, string value, string iniFile)
        {
            var lines = (File.Exists(iniFile) ? File.ReadAllLines(iniFile) : new string[0]).ToList();
            int start = lines.FindIndex(line => line.Trim().Equals($"[{section}]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add($"[{section}]");
                start = lines.Count - 1;
            }
            int end = start + 1;
            while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
            int existing = lines.FindIndex(start + 1, end - start - 1, line => line.Split('=')[0].Trim().Equals(property, StringComparison.OrdinalIgnoreCase));
            if (existing >= 0) lines[existing] = $"{property}={value}";
            else lines.Insert(end, $"{property}={value}");
            File.WriteAllLines(iniFile, lines);
            return value;
        }

        public bool FetchGlobalConfigFile(string sourceFilePath, string targetFilePath) =>
            CopyFile(Path.Combine(configStore, Path.GetFileName(sourceFilePath)), targetFilePath);

        public bool StoreGlobalConfigFile(string sourceFilePath, string targetFilePath) =>
            CopyFile(sourceFilePath, Path.Combine(configStore, Path.GetFileName(targetFilePath)));

        private static bool CopyFile(string from, string to)
        {
            if (!File.Exists(from)) return false;
            File.Copy(from, to, true);
            return true;
        }

        public bool InvokeMenu(int menuId, bool synchronous)
        {
            InvokedMenus.Add(menuId);
            return menuId > 0;
        }

        public void PerformanceCounterCreate(string counterName) => PerformanceCounters[counterName] = 0;

        public void PerformanceCounterHit(string counterName, string additionalInfo) => PerformanceCounters[counterName]++;

        public string Encrypt(string input, string key)
        {
            using Aes aes = Cipher(key);
            byte[] plain = Encoding.UTF8.GetBytes(input);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }

        public string Decrypt(string input, string key)
        {
            using Aes aes = Cipher(key);
            byte[] encrypted = Convert.FromBase64String(input);
            return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length));
        }

        private static Aes Cipher(string key)
        {
            Aes aes = Aes.Create();
            using var sha = SHA256.Create();
            aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            aes.IV = new byte[16];
            return aes;
        }
    }
}
