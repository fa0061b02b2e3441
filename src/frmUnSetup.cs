/*
 * Uninstall window. Once shown, it runs four steps in order through the base form's ExecThread: it
 * writes the registration tool from resources into the temp folder, runs the tool with /u against
 * the installed DLL, deletes the DLL and the control-panel file, and deletes the tool again. Each
 * step waits half a second before its work. Steps report through ShowResult, which updates the
 * label on the UI thread and sets the form to Cancel on failure. BeginDo reads each label and
 * NowStatus right after each ExecThread call, so it relies on that call returning only after the
 * step has finished. A cancel aborts the thread held in Global_CurrentThread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Setup_CopyPathExt
{
    public partial class frmUnSetup : frmProcessBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The step labels run in order. BeginDo and ShowResult read and set their Status, and
        /// tests look them up by the names Step1 to Step4.
        /// </summary>
        private uctlProcessLabel Step1;
        private uctlProcessLabel Step2;
        private uctlProcessLabel Step3;
        private uctlProcessLabel Step4;

        private void Init()
        {
            this.SetTitle("正在卸载");
            SetTipMsg(String.Empty, Color.Black);
            // The form starts as UnBegin. BeginDo switches it to Processing only once the window
            // is shown.
            this.SetProcessStatus(ProcessStatus.UnBegin);

            //绑定取消事件
            this.Action_Cancel += this.ActionCancel;
        }

        /// <summary>
        /// Undoes frmSetup's steps in order; each one stops the chain unless its label reports Ok.
        /// Unregistering and cleanup are marked Ok without checking a result, as in frmSetup.
        /// </summary>
        private void BeginDo()
        {
            this.SetProcessStatus(ProcessStatus.Processing);

            //释放卸载组件
            this.ExecThread(ReleaseRegAsm);

            // Step1 becomes Ok only through a successful ShowResult. A Cancel status covers both a
            // failed step and a user cancel.
            if (this.Step1.Status != uctlProcessLabel.ProcessStatus.Ok || this.NowStatus == ProcessStatus.Cancel)
                return;

            //反注册相关组件
            this.ExecThread(UnRegApp);
            if (this.NowStatus == ProcessStatus.Cancel)
                return;
            this.Step2.Status = uctlProcessLabel.ProcessStatus.Ok;

            //删除程序文件
            this.ExecThread(DeleteFiles);

            // Both files must be gone. A delete that throws leaves Step3 at Error, and the temp
            // tool then stays in place because cleanup never runs.
            if (this.Step3.Status != uctlProcessLabel.ProcessStatus.Ok || this.NowStatus == ProcessStatus.Cancel)
                return;

            //清理临时文件
            this.ExecThread(CleanTempFiles);
            if (this.NowStatus == ProcessStatus.Cancel)
                return;
            this.Step4.Status = uctlProcessLabel.ProcessStatus.Ok;

            //卸载全部完成
            SetProcessStatus(ProcessStatus.End);
            SetTipMsg("卸载已经完成。 感谢您的使用！", Color.Green);
        }

        /// <summary>
        /// 取消当前的操作
        /// </summary>
        private void ActionCancel(object sender, CancelEventArgs e)
        {
            // A step cut off before it reaches ShowResult leaves its label as it was, with the
            // Processing arrow set by the designer.
            this.Global_CurrentThread.Abort();
        }

        /// <summary>
        /// 在界面线程上显示步骤的结果；失败时停止卸载
        /// </summary>
        private void ShowResult(uctlProcessLabel step, bool IsSuccess, string ErrorMsg)
        {
            // Invoke runs the update on the UI thread and returns only when it is done, so the
            // label and status are set before the step method ends.
            this.Invoke(new MethodInvoker(delegate()
            {
                if (IsSuccess == true)
                {
                    step.Status = uctlProcessLabel.ProcessStatus.Ok;
                }
                else
                {
                    step.Status = uctlProcessLabel.ProcessStatus.Error;

                    // Setting Cancel is how a failure stops BeginDo, which checks NowStatus after
                    // each step.
                    this.SetProcessStatus(ProcessStatus.Cancel);
                    SetTipMsg(ErrorMsg, Color.Red);
                }
            }));
        }

        /// <summary>
        /// 释放卸载组件
        /// </summary>
        private void ReleaseRegAsm()
        {
            System.Threading.Thread.Sleep(500);
            bool IsSuccess = false;
            try
            {
                // Overwrites any tool already in the temp folder. Any exception is swallowed and
                // becomes a false result.
                System.IO.File.WriteAllBytes(Common.Instance.DefaultPath_RegAsm, Properties.Resources.CopyPath_RegAsm);
                IsSuccess = true;
            }
            catch
            {
            }
            ShowResult(this.Step1, IsSuccess, "无法释放卸载组件，请检查临时目录是否可写。");
        }

        /// <summary>
        /// 反注册 COM 组件
        /// </summary>
        private void UnRegApp()
        {
            System.Threading.Thread.Sleep(500);
            // The DLL path is quoted so that spaces survive, giving arguments such as
            // "C:\Windows\system32\CopyPathExt.dll" /u.
            Common.Instance.ExecRegAsm(string.Format("\"{0}\" /u", Common.Instance.DefaultPath_Ext));
        }

        /// <summary>
        /// 删除程序文件
        /// </summary>
        private void DeleteFiles()
        {
            System.Threading.Thread.Sleep(500);
            bool IsSuccess = false;
            try
            {
                // File.Delete does not throw for a missing file, so a second uninstall still
                // passes this step. The DLL goes first, so a failure on the control-panel file
                // leaves the DLL already deleted.
                System.IO.File.Delete(Common.Instance.DefaultPath_Ext);
                System.IO.File.Delete(Common.Instance.DefaultPath_AppCpl);
                IsSuccess = true;
            }
            catch
            {
            }
            ShowResult(this.Step3, IsSuccess, "程序文件正在被占用，无法删除。\n请关闭所有资源管理器窗口或重新启动计算机后，再进行卸载。");
        }

        /// <summary>
        /// 清理临时文件
        /// </summary>
        private void CleanTempFiles()
        {
            System.Threading.Thread.Sleep(500);
            System.IO.File.Delete(Common.Instance.DefaultPath_RegAsm);
        }

        public frmUnSetup()
        {
            InitializeComponent();
            Init();
        }

        private void frmUnSetup_Shown(object sender, EventArgs e)
        {
            // Shown fires after the window is first displayed, so the steps start with their
            // labels on screen.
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
            this.Step2 = new Setup_CopyPathExt.uctlProcessLabel();
            this.Step3 = new Setup_CopyPathExt.uctlProcessLabel();
            this.Step4 = new Setup_CopyPathExt.uctlProcessLabel();
            this.SuspendLayout();
            // 
            // Step1
            // 
            this.Step1.AutoSize = true;
            this.Step1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step1.BackColor = System.Drawing.Color.Transparent;
            this.Step1.Location = new System.Drawing.Point(42, 54);
            this.Step1.Name = "Step1";
            this.Step1.Size = new System.Drawing.Size(159, 30);
            this.Step1.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step1.TabIndex = 4;
            this.Step1.TextContext = "释放卸载组件";
            // 
            // Step2
            // 
            this.Step2.AutoSize = true;
            this.Step2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Step2.BackColor = System.Drawing.Color.Transparent;
            this.Step2.Location = new System.Drawing.Point(42, 94);
            this.Step2.Name = "Step2";
            this.Step2.Size = new System.Drawing.Size(159, 30);
            this.Step2.Status = Setup_CopyPathExt.uctlProcessLabel.ProcessStatus.Processing;
            this.Step2.TabIndex = 5;
            this.Step2.TextContext = "反注册相关组件";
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
            this.Step3.TabIndex = 6;
            this.Step3.TextContext = "删除程序文件";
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
            this.Step4.TabIndex = 7;
            this.Step4.TextContext = "清理临时文件";
            // 
            // frmUnSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 377);
            this.Controls.Add(this.Step1);
            this.Controls.Add(this.Step2);
            this.Controls.Add(this.Step3);
            this.Controls.Add(this.Step4);
            this.Name = "frmUnSetup";
            this.Text = "frmUnSetup";
            this.Shown += new System.EventHandler(this.frmUnSetup_Shown);
            this.Controls.SetChildIndex(this.Step4, 0);
            this.Controls.SetChildIndex(this.Step3, 0);
            this.Controls.SetChildIndex(this.Step2, 0);
            this.Controls.SetChildIndex(this.Step1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
