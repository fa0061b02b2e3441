/*
 * xUnit tests that drive the real install and uninstall windows end to end. Each test makes a
 * scratch working folder and points Mono's registry at a temp path. It then shows a form and pumps
 * messages until the form reports End or Cancel. Finally it checks the step labels, the tip text
 * and color, the files at the system paths, and the keys the registration tool wrote. Parallel
 * runs are off because the tests share the process working folder, the registry path and the
 * tool's fixed temp path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using Setup_CopyPathExt;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SetupTests : IDisposable
{
    /// <summary>
    /// This is the key the tool writes for the extension class: CLSID plus the Guid, upper-case and
    /// in braces, as ToString("B").ToUpperInvariant() gives.
    /// </summary>
    const string ClassKey = @"CLSID\{6E1C2F3A-8B4D-4C5E-9F70-A1B2C3D4E5F6}";

    // Each test installs into a scratch working folder (where Mono puts the system folder) and
    // registers into a scratch registry that the registration helper inherits.
    readonly string scratch;

    public SetupTests()
    {
        scratch = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(scratch);
        Directory.SetCurrentDirectory(scratch);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "setup-tests-registry"));
        // Removes a tool left by an earlier test at the shared temp path, so the checks on its
        // existence start clean.
        File.Delete(Common.Instance.DefaultPath_RegAsm);
    }

    public void Dispose()
    {
        // Switching away first means the working folder still exists once the scratch folder is
        // deleted.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(scratch, true);
    }

    static uctlProcessLabel Step(Form form, int n)
    {
        // The Controls string indexer gives null when no name matches, so a wrong number yields
        // null here.
        return (uctlProcessLabel)form.Controls["Step" + n];
    }

    // Shows a process form, lets its steps run, and returns it (the caller disposes it: closing
    // it would end the test host).
    static T Run<T>(T form, Action<T> whileRunning = null) where T : frmProcessBase
    {
        // A WinForms Timer ticks on the UI thread inside DoEvents, so whileRunning can click or
        // close the form while the steps run.
        Timer timer = new Timer { Interval = 20 };
        if (whileRunning != null)
            timer.Tick += delegate { whileRunning(form); };
        timer.Start();
        form.Show();
        // Gives up after 60 seconds. A form still in Processing is returned as it is, and the
        // test's status checks then fail.
        DateTime limit = DateTime.Now.AddSeconds(60);
        while (form.NowStatus != frmProcessBase.ProcessStatus.End && form.NowStatus != frmProcessBase.ProcessStatus.Cancel && DateTime.Now < limit)
            Application.DoEvents();
        timer.Dispose();
        return form;
    }

    static string Hash(byte[] data)
    {
        // Gives upper-case hex with the dashes stripped; for example, bytes 0x0A and 0xFF give
        // "0A-FF" and then "0AFF", the format CheckMD5 compares.
        return BitConverter.ToString(MD5.Create().ComputeHash(data)).Replace("-", string.Empty);
    }

    [Fact]
    public void MainWindowShowsVersion()
    {
        using (frmMain form = new frmMain())
            Assert.Equal("V 1.0.0.0", form.Controls["lblVersion"].Text);
    }

    [Fact]
    public void CheckMD5AcceptsOnlyTheCarriedFiles()
    {
        string ext = Hash(Setup_CopyPathExt.Properties.Resources.CopyPathExt);
        string cpl = Hash(Setup_CopyPathExt.Properties.Resources.CopyPathExt_Cpl);
        Assert.True(Common.Instance.CheckMD5(ext, cpl));
        // Putting the wrong file's hash on either side fails, so both arguments are checked.
        Assert.False(Common.Instance.CheckMD5(cpl, cpl));
        Assert.False(Common.Instance.CheckMD5(ext, ext));
    }

    [Fact]
    public void InstallWritesAndRegistersTheComponent()
    {
        using (frmSetup form = Run(new frmSetup()))
        {
            // Install has five steps, and all of them must end Ok.
            for (int n = 1; n <= 5; n++)
                Assert.Equal(uctlProcessLabel.ProcessStatus.Ok, Step(form, n).Status);
            Assert.Equal(frmProcessBase.ProcessStatus.End, form.NowStatus);
            Assert.Equal(Color.Green, form.Controls["lblTip"].ForeColor);
        }
        Assert.Equal(Setup_CopyPathExt.Properties.Resources.CopyPathExt, File.ReadAllBytes(Common.Instance.DefaultPath_Ext));
        Assert.Equal(Setup_CopyPathExt.Properties.Resources.CopyPathExt_Cpl, File.ReadAllBytes(Common.Instance.DefaultPath_AppCpl));
        Assert.False(File.Exists(Common.Instance.DefaultPath_RegAsm));
        using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(ClassKey + @"\InprocServer32"))
            Assert.Equal(new Uri(Path.GetFullPath(Common.Instance.DefaultPath_Ext)).AbsoluteUri, key.GetValue("CodeBase"));
    }

    [Fact]
    public void InstallStopsWhenTheComponentCannotBeWritten()
    {
        // A folder at the DLL's path makes writing the file fail, so step 3 errors.
        Directory.CreateDirectory(Common.Instance.DefaultPath_Ext);
        using (frmSetup form = Run(new frmSetup()))
        {
            Assert.Equal(uctlProcessLabel.ProcessStatus.Error, Step(form, 3).Status);
            Assert.NotEqual(uctlProcessLabel.ProcessStatus.Ok, Step(form, 4).Status);
            Assert.Equal(frmProcessBase.ProcessStatus.Cancel, form.NowStatus);
            Assert.Equal(Color.Red, form.Controls["lblTip"].ForeColor);
        }
        Assert.False(File.Exists(Common.Instance.DefaultPath_RegAsm));
    }

    // 取消, or closing the window while the steps run: both cancel, and the window stays.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CancelStopsTheInstallAtTheRunningStep(bool closeWindow)
    {
        using (frmSetup form = Run(new frmSetup(), f =>
        {
            // Acts once step 1 is Ok while the form is still Processing. After the cancel,
            // NowStatus leaves Processing, so later ticks do nothing.
            if (f.NowStatus == frmProcessBase.ProcessStatus.Processing && Step(f, 1).Status == uctlProcessLabel.ProcessStatus.Ok)
            {
                if (closeWindow)
                    f.Close();
                else
                    ((Button)f.Controls["btnAction"]).PerformClick();
            }
        }))
        {
            Assert.True(form.Visible);
            Assert.Equal(frmProcessBase.ProcessStatus.Cancel, form.NowStatus);
            Assert.Equal("您取消了当前的操作。", form.Controls["lblTip"].Text);
        }
        // The DLL is written in step 3, so a cancel caught right after step 1 must leave no DLL.
        Assert.False(File.Exists(Common.Instance.DefaultPath_Ext));
    }

    [Fact]
    public void UninstallRemovesWhatInstallWrote()
    {
        // Installs first, so that uninstall has files and keys to remove. Run does not dispose the
        // form, hence the Dispose call.
        Run(new frmSetup()).Dispose();
        using (frmUnSetup form = Run(new frmUnSetup()))
            Assert.Equal(frmProcessBase.ProcessStatus.End, form.NowStatus);
        Assert.False(File.Exists(Common.Instance.DefaultPath_Ext));
        Assert.False(File.Exists(Common.Instance.DefaultPath_AppCpl));
        Assert.False(File.Exists(Common.Instance.DefaultPath_RegAsm));
        // The /u run must have deleted the whole CLSID key tree.
        Assert.Null(Registry.ClassesRoot.OpenSubKey(ClassKey));
    }

    [Fact]
    public void UninstallStopsWhenAFileCannotBeDeleted()
    {
        // A folder at the control-panel path makes File.Delete throw after the DLL is already
        // deleted, so step 3 fails.
        Directory.CreateDirectory(Common.Instance.DefaultPath_AppCpl);
        using (frmUnSetup form = Run(new frmUnSetup()))
        {
            Assert.Equal(uctlProcessLabel.ProcessStatus.Error, Step(form, 3).Status);
            Assert.Equal(frmProcessBase.ProcessStatus.Cancel, form.NowStatus);
            Assert.Equal(Color.Red, form.Controls["lblTip"].ForeColor);
        }
        // The chain stops before cleanup, so the tool written in step 1 stays in the temp folder.
        Assert.True(File.Exists(Common.Instance.DefaultPath_RegAsm));
    }
}
