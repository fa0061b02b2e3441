/*
 * Holds the paths that installing and uninstalling share, the MD5 check of the carried files, and
 * a launcher for the registration tool. The DLL and the control-panel file go in the system
 * folder, and the tool goes only in the temp folder. Every step that writes, registers or deletes
 * works on these same three paths.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Setup_CopyPathExt
{
    /// <summary>
    /// 安装和卸载共用的路径、校验值与注册工具
    /// </summary>
    internal class Common
    {
        /// <summary>
        /// There is one shared instance. The class holds only constants, so every caller sees the
        /// same paths and hashes.
        /// </summary>
        public static readonly Common Instance = new Common();

        /// <summary>
        /// 安装包所带文件的MD5（大写、无分隔符）；更换 Resources 里的文件时一并更新
        /// </summary>
        private const string MD5_Ext = "3B3AD56317CC34BDB6940B0CEA7ABABD";
        private const string MD5_AppCpl = "3F5A467448833FB6D2424CBC350F669F";

        /// <summary>
        /// 组件和控制面板程序装在系统目录里，控制面板从那里找到 cpl 文件
        /// </summary>
        public string DefaultPath_Ext
        {
            get { return Path.Combine(Environment.SystemDirectory, "CopyPathExt.dll"); }
        }

        public string DefaultPath_AppCpl
        {
            get { return Path.Combine(Environment.SystemDirectory, "CopyPathExt.cpl"); }
        }

        /// <summary>
        /// 注册工具只在运行时释放到临时目录
        /// </summary>
        public string DefaultPath_RegAsm
        {
            get { return Path.Combine(Path.GetTempPath(), "CopyPath_RegAsm.exe"); }
        }

        /// <summary>
        /// 验证文件的MD5
        /// </summary>
        public bool CheckMD5(string comDllMd5, string appCplMd5)
        {
            // This is a plain case-sensitive comparison, so a lower-case or dash-separated hash
            // gives false. Both hashes must match for true.
            return comDllMd5 == MD5_Ext && appCplMd5 == MD5_AppCpl;
        }

        /// <summary>
        /// 不显示窗口运行注册工具，并等待它结束
        /// </summary>
        public void ExecRegAsm(string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(DefaultPath_RegAsm, arguments);
            // CreateNoWindow only takes effect when UseShellExecute is off.
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            using (Process process = Process.Start(psi))
            {
                // Blocks the calling thread until the tool exits, so the next step starts only
                // after the registry writes are done.
                process.WaitForExit();
            }
        }
    }
}
