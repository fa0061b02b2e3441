/*
 * Install progress screen built on frmProcessBase. Once shown, it runs five steps in order on
 * workers via ExecThread: hashing the embedded files, checking for an earlier install, writing the
 * files, passing the main file with /CodeBase to Common.Instance.ExecRegAsm, and deleting the
 * RegAsm copy. Each step marks its label on screen. The run stops after a step when that step's
 * label is not Ok or when the phase has become Cancel, which either a failure or a user cancel
 * sets. Workers change controls only through Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Setup_CopyPathExt
{
    public partial class frmSetup : frmProcessBase
    {
        private System.ComponentModel.IContainer components = null;
        private uctlProcessLabel Step1;
        private uctlProcessLabel Step3;
        private uctlProcessLabel Step4;
        private uctlProcessLabel Step5;
        /// <summary>
        /// Declared last but placed second on screen, at y 94 between Step1 and Step3.
        /// </summary>
        private uctlProcessLabel Step2;

        /// <summary>
        /// Subscribing before any step runs lets a cancel during the very first step abort its
        /// thread.
        /// </summary>
        private void Init()
        {
            this.SetTitle("正在安装");
            SetTipMsg(String.Empty, Color.Black);
            this.SetProcessStatus(ProcessStatus.UnBegin);

            //绑定取消事件
            this.Action_Cancel += this.ActionCancel;
        }

        private void BeginDo()
        {
            this.SetProcessStatus(ProcessStatus.Processing);

            //验证Zip文件的完整性
            this.ExecThread(this.CheckMD5);

            // A failed hash or a cancel during hashing both leave Step1 other than Ok, so this
            // single test ends the run.
            if (this.Step1.Status != uctlProcessLabel.ProcessStatus.Ok)
                return;

            //检查计算机安装情况
            this.Step2.Status = uctlProcessLabel.ProcessStatus.Ok;
            this.ExecThread(CheckSetupInfo);
            if (this.NowStatus == ProcessStatus.Cancel)
                return;

            if (this.Step2.Status != uctlProcessLabel.ProcessStatus.Ok)
                return;

            // Shown before the writes begin, since the file release and registration touch disk
            // and registry.
            SetTipMsg("软件的安装过程需要释放文件以及更新注册表。\n如果你的防护软件弹出安全提示，请允许这些操作。", Color.Blue);
            //释放文件
            this.ExecThread(ReleaseFiles);
            if (this.NowStatus == ProcessStatus.Cancel)
                return;

            if (this.Step3.Status != uctlProcessLabel.ProcessStatus.Ok)
                return;

            //处理注册
            this.ExecThread(RegApp);
            if (this.NowStatus == ProcessStatus.Cancel)
                return;
            // Reached only when no cancel happened during registration.
            this.Step4.Status = uctlProcessLabel.ProcessStatus.Ok;

            //清理临时文件
            this.ExecThread(CleanTempFiles);
            if (this.NowStatus == ProcessStatus.Cancel)
                return;
            // Only the cancel check guards this step before the run is marked finished.
            this.Step5.Status = uctlProcessLabel.ProcessStatus.Ok;

            //安装全部完成
            SetProcessStatus(ProcessStatus.End);
            SetTipMsg("安装已经完成。 o(∩_∩)o 现在起右键文件/文件夹，就可以看到效果了。\n\n选中命令的同时，按住Shift键，可以使用更加详细的排序哦~", Color.Green);

        }

        /// <summary>
        /// 取消当前的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActionCancel(object sender, CancelEventArgs e)
        {
            // Aborts whichever step thread is running, and ExecThread's wait loop then ends as
            // that thread stops.
            this.Global_CurrentThread.Abort();
        }

        /// <summary>
        /// 验证文件的完整性
        /// </summary>
        private void CheckMD5()
        {
            // Each step starts with a 500 ms pause, which keeps the stage visible and gives time
            // to cancel before work begins.
            System.Threading.Thread.Sleep(500);
            MD5 md5 = MD5.Create();

            // BitConverter yields dash-separated hex pairs such as 0A-1B; removing the dashes
            // leaves 32 uppercase hex characters for the 16-byte MD5.
            string result_ComDll = System.BitConverter.ToString(md5.ComputeHash(Properties.Resources.CopyPathExt));
            result_ComDll = result_ComDll.Replace("-", string.Empty);

            string result_AppCpl = System.BitConverter.ToString(md5.ComputeHash(Properties.Resources.CopyPathExt_Cpl));
            result_AppCpl = result_AppCpl.Replace("-", string.Empty);


            // The comparison and label updates run on the UI thread through Invoke, which blocks
            // this worker until they finish.
            this.Invoke(new MethodInvoker(delegate()
            {
                if (Common.Instance.CheckMD5(result_ComDll, result_AppCpl) == true)
                {
                    this.Step1.Status = uctlProcessLabel.ProcessStatus.Ok;
                }
                else
                {
                    this.Step1.Status = uctlProcessLabel.ProcessStatus.Error;

                    // Setting Cancel here makes BeginDo stop, and the button then closes the
                    // application.
                    this.SetProcessStatus(ProcessStatus.Cancel);
                    SetTipMsg("安装包里的文件未能通过完整性检验。\n该安装包可能已经被他人修改，我们建议您停止安装，\n并通过官方网站下载安全的安装包。", Color.Red);
                }
            }));
        }

        /// <summary>
        /// 验证文件，覆盖 还是卸载？
        /// </summary>
        private void CheckSetupInfo()
        {
            System.Threading.Thread.Sleep(500);
            // An existing main file at the install path is treated as a prior install.
            if (System.IO.File.Exists(Common.Instance.DefaultPath_Ext) == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (MessageBox.Show(this, "当前的计算机已经安装过此程序。请选择你要的操作：\n\n点击[是]，进行覆盖安装;\n点击[否]，卸载旧版本。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        new frmUnSetup().Show();
                        this.Hide();

                        this.Step2.Status = uctlProcessLabel.ProcessStatus.UnBgin;

                        // The state is still Processing, so this close cancels the install
                        // (ending this step's worker) rather than calling Environment.Exit,
                        // and the uninstall form that was just shown goes on.
                        this.Close();
                    }
                }));
            }
        }

        /// <summary>
        /// 释放文件
        /// </summary>
        private void ReleaseFiles()
        {
            System.Threading.Thread.Sleep(500);

            bool IsSuccess = false;
            try
            {
                //释放文件
                System.IO.File.WriteAllBytes(Common.Instance.DefaultPath_Ext, Properties.Resources.CopyPathExt);//主文件
                System.IO.File.WriteAllBytes(Common.Instance.DefaultPath_RegAsm, Properties.Resources.CopyPath_RegAsm);//注册组件
                System.IO.File.WriteAllBytes(Common.Instance.DefaultPath_AppCpl, Properties.Resources.CopyPathExt_Cpl);//CPL文件
                // IsSuccess is set only after all three writes. Any exception, such as a file in
                // use, leaves it false, and files written earlier stay on disk.
                IsSuccess = true;
            }
            catch
            {
            }

            this.Invoke(new MethodInvoker(delegate()
            {
                if (IsSuccess == true)
                {
                    this.Step3.Status = uctlProcessLabel.ProcessStatus.Ok;
                }
                else
                {
                    this.Step3.Status = uctlProcessLabel.ProcessStatus.Error;

                    this.SetProcessStatus(ProcessStatus.Cancel);
                    SetTipMsg("因为当前存在的文件正在被占用，释放后的文件无法进行更换。\n请执行卸载操作后，再重新进行安装。", Color.Red);
                }
            }));


        }

        /// <summary>
        /// 注册 COM 组件
        /// </summary>
        private void RegApp()
        {
            System.Threading.Thread.Sleep(500);

            // Quoting {0} keeps a path with spaces as one argument, for example "C:\My
            // Tools\x.dll" /CodeBase.
            string cmdline = "\"{0}\" /CodeBase";

            Common.Instance.ExecRegAsm(string.Format(cmdline, Common.Instance.DefaultPath_Ext));
        }

        /// <summary>
        /// 清理临时文件
        /// </summary>
        private void CleanTempFiles()
        {
            System.Threading.Thread.Sleep(500);
            // Removes only the RegAsm copy; the main file and the Cpl file stay in place.
            System.IO.File.Delete(Common.Instance.DefaultPath_RegAsm);
        }

        public frmSetup()
        {
            InitializeComponent();
            // Init must follow InitializeComponent because it sets controls the designer creates.
            Init();
        }

        private void frmSetup_Shown(object sender, EventArgs e)
        {
            // Runs the whole install once the form is on screen; BeginDo returns only when the run
            // finishes or stops.
            this.BeginDo();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 由Designer组件填充的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.Step1 = new Setup_CopyPathExt.uctlProcessLabel();
            this.Step3 = new Setup_CopyPathExt.uctlProcessLabel();
            this.Step4 = new Setup_CopyPathExt.uctlProcessLabel();
            this.Step5 = new Setup_CopyPathExt.uctlProcessLabel();
            this.Step2 = new Setup_CopyPathExt.uctlProcessLabel();
            this.SuspendLayout();
            // 
            // Step1
            // 
            this.Step1.AutoSize = true;
            this.Step1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step1.BackColor = System.Drawing.Color.Transparent;
            this.Step1.Location = new System.Drawing.Point(42, 54);
            this.Step1.Name = "Step1";
            this.Step1.Size = new System.Drawing.Size(235, 30);
            this.Step1.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step1.TabIndex = 4;
            this.Step1.TextContext = "验证安装文件的完整性";
            // 
            // Step3
            // 
            this.Step3.AutoSize = true;
            this.Step3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step3.BackColor = System.Drawing.Color.Transparent;
            this.Step3.Location = new System.Drawing.Point(42, 134);
            this.Step3.Name = "Step3";
            this.Step3.Size = new System.Drawing.Size(159, 30);
            this.Step3.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step3.TabIndex = 4;
            this.Step3.TextContext = "释放安装文件";
            // 
            // Step4
            // 
            this.Step4.AutoSize = true;
            this.Step4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step4.BackColor = System.Drawing.Color.Transparent;
            this.Step4.Location = new System.Drawing.Point(42, 174);
            this.Step4.Name = "Step4";
            this.Step4.Size = new System.Drawing.Size(159, 30);
            this.Step4.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step4.TabIndex = 4;
            this.Step4.TextContext = "注册相关组件";
            // 
            // Step5
            // 
            this.Step5.AutoSize = true;
            this.Step5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step5.BackColor = System.Drawing.Color.Transparent;
            this.Step5.Location = new System.Drawing.Point(42, 214);
            this.Step5.Name = "Step5";
            this.Step5.Size = new System.Drawing.Size(159, 30);
            this.Step5.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step5.TabIndex = 4;
            this.Step5.TextContext = "清理临时文件";
            // 
            // Step2
            // 
            this.Step2.AutoSize = true;
            this.Step2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step2.BackColor = System.Drawing.Color.Transparent;
            this.Step2.Location = new System.Drawing.Point(42, 94);
            this.Step2.Name = "Step2";
            this.Step2.Size = new System.Drawing.Size(273, 30);
            this.Step2.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step2.TabIndex = 5;
            this.Step2.TextContext = "检查计算机当前的安装情况";
            // 
            // frmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 377);
            this.Controls.Add(this.Step2);
            this.Controls.Add(this.Step1);
            this.Controls.Add(this.Step3);
            this.Controls.Add(this.Step4);
            this.Controls.Add(this.Step5);
            this.Name = "frmSetup";
            this.Text = "frmSetup";
            this.Shown += new System.EventHandler(this.frmSetup_Shown);
            this.Controls.SetChildIndex(this.Step5, 0);
            this.Controls.SetChildIndex(this.Step4, 0);
            this.Controls.SetChildIndex(this.Step3, 0);
            this.Controls.SetChildIndex(this.Step1, 0);
            this.Controls.SetChildIndex(this.Step2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
