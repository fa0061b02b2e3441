// Stand-in for the .NET Framework's assembly registration tool, which the installer carries as
// CopyPath_RegAsm: Mono has none. Written from the installer's calls:
//   CopyPath_RegAsm "<assembly>" [/CodeBase] [/u]
// registers (or, with /u, unregisters) each public ComVisible class with a Guid under
// HKEY_CLASSES_ROOT. Exit 0 on success; 100 with a message when the assembly can't be loaded.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace CopyPath_RegAsm
{
    static class Program
    {
        static int Main(string[] args)
        {
            string file = null;
            bool codeBase = false, unregister = false;
            foreach (string arg in args)
            {
                if (arg.Equals("/CodeBase", StringComparison.OrdinalIgnoreCase))
                    codeBase = true;
                else if (arg.Equals("/u", StringComparison.OrdinalIgnoreCase))
                    unregister = true;
                else
                    file = arg;
            }

            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(Path.GetFullPath(file));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("RegAsm : error RA0000 : " + ex.Message);
                return 100;
            }

            foreach (Type type in assembly.GetExportedTypes())
            {
                ComVisibleAttribute visible = (ComVisibleAttribute)Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute));
                GuidAttribute guid = (GuidAttribute)Attribute.GetCustomAttribute(type, typeof(GuidAttribute));
                // Skips a class without its own ComVisible(true) and Guid attributes. The real
                // RegAsm also registers public classes that are visible by the assembly default,
                // and it generates a Guid for them.
                if (!type.IsClass || visible == null || !visible.Value || guid == null)
                    continue;
                ProgIdAttribute progIdAttribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                string progId = progIdAttribute != null ? progIdAttribute.Value : type.FullName;
                string clsid = new Guid(guid.Value).ToString("B").ToUpperInvariant();

                if (unregister)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + clsid, false);
                    Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
                    continue;
                }

                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid))
                {
                    key.SetValue("", type.FullName);
                    using (RegistryKey server = key.CreateSubKey("InprocServer32"))
                    {
                        // No ThreadingModel value is written here, unlike the real tool, which
                        // sets it to Both.
                        server.SetValue("", "mscoree.dll");
                        server.SetValue("Class", type.FullName);
                        server.SetValue("Assembly", assembly.FullName);
                        server.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
                        if (codeBase)
                            server.SetValue("CodeBase", assembly.CodeBase);
                    }
                    using (RegistryKey progIdKey = key.CreateSubKey("ProgId"))
                        progIdKey.SetValue("", progId);
                }
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId))
                {
                    key.SetValue("", type.FullName);
                    using (RegistryKey clsidKey = key.CreateSubKey("CLSID"))
                        clsidKey.SetValue("", clsid);
                }
            }
            return 0;
        }
    }
}
