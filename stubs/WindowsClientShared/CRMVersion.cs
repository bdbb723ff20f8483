// Stand-in for the CRM client's COM wrapper base: the client's version (major part in the high,
// minor part in the low 16 bits) and the guards on members that need a newer client.
using System.Runtime.CompilerServices;

namespace combitCRM.SDK.WindowsClient.Shared.Internal
{
    public class CRMVersion
    {
        private readonly long version;

        public CRMVersion(long version)
        {
            this.version = version;
        }

        public bool IsLowerThan(uint major, uint minor = 0) => version < ((long)major << 16) + minor;

        public void GuardMethod(uint major, uint minor, [CallerMemberName] string memberName = null)
        {
            if (IsLowerThan(major, minor))
            {
                throw new NotSupportedException($"'{memberName}' needs version {major}.{minor:000}; this is {this}.");
            }
        }

        public override string ToString() => $"{version >> 16}.{version & 0xFFFF:000}";
    }
}
