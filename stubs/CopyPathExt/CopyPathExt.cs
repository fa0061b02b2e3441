// Stand-in for the Explorer extension (CopyPathExt.dll) that the installer carries: the extension
// itself and its host, Explorer, are not part of this project. It holds only what the registration
// helper needs: one public COM-visible class with a Guid and a ProgId.
using System.Runtime.InteropServices;

namespace CopyPathExt
{
    [ComVisible(true)]
    [Guid("6E1C2F3A-8B4D-4C5E-9F70-A1B2C3D4E5F6")]
    [ProgId("CopyPathExt.ContextMenu")]
    public class ContextMenu
    {
    }
}
