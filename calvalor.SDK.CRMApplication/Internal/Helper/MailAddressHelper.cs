/*
 * Appends each non-blank address from the array to a shared builder as a semicolon-separated list,
 * putting the prefix in front of any address that does not already start with it, ignoring case.
 */
using System.Text;

namespace calvalor.SDK.CRMApplication.Internal.Helper
{
    /// <summary>
    /// Klasse mit Hilfsmethoden zur Erzeugung von formatierten Mail-Adressen mit Präfix z.B. SMTP etc.
    /// </summary>
    internal static class MailAddressHelper
    {
        internal static void AddMailAddressesToStringBuilder(StringBuilder emailAddressBuilder, string[] emails, string prefix)
        {
            if (emails == null)
                return;

            foreach (var emailValue in emails)
            {
                if (string.IsNullOrWhiteSpace(emailValue)) continue;

                // The separator depends on what the builder already holds, so repeated calls on
                // one builder extend the same list. For example, "SMTP:a" plus "b" with prefix
                // "SMTP:" gives "SMTP:a;SMTP:b".
                if (emailAddressBuilder.Length > 0)
                {
                    emailAddressBuilder.Append(';');
                }

                if (!emailValue.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    emailAddressBuilder.Append(prefix);
                }
                emailAddressBuilder.Append(emailValue);
            }
        }
    }
}
