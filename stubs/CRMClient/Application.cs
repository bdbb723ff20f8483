// Stand-in for the CRM client, a host program that can't be had here: a plain in-memory object
// model with the members the SDK wrappers call, answering from its own state and the arguments.
// Found under the ProgId the wrappers look up.
using System.Runtime.InteropServices;

namespace CRMClient
{
    [ProgId("cRM.Application")]
    public class Application
    {
        /// <summary>Major version in the high, minor version in the low 16 bits.</summary>
        public int ProductVersion { get; set; } = (12 << 16) | 5;
    }
}
