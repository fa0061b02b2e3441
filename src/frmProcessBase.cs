/*
 * Base window for the install and uninstall progress screens. Subclasses run each step through
 * ExecThread, which starts a background thread and pumps UI messages until it ends, so the calling
 * code reads in order while the form stays responsive. SetProcessStatus records the phase in
 * Global_CurrentStatus and adjusts the single action button and the progress bar to match. The
 * button, the closing handler and NowStatus all read that same field. While Processing, the button
 * or a user close raises Action_Cancel and switches to Cancel; in the other phases they end the
 * whole process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Setup_CopyPathExt
{
    public partial class frmProcessBase : Form
    {
        private const int WM_NCLBUTTONDOWN = 0xA1;    //定义鼠标左键按下    
        private const int HTCAPTION = 2;    //定义标题栏的[x,y]，并将>HTCAPTION点击消息向上传递    
        [DllImport("user32.dll")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);    //发送消息函数    
        [DllImport("user32.dll")]
        private static extern int ReleaseCapture();    //释放对当前程序的鼠标捕获
        private void frmProcessBase_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // Same drag technique as the main form: the caption hit code makes Windows move the
            // borderless window.
            SendMessage(this.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }


        /// <summary>
        /// Starts as UnBegin, the enum's zero value, and only SetProcessStatus writes it.
        /// </summary>
        ProcessStatus Global_CurrentStatus;


        /// <summary>
        /// CancelByUser raises this with a null sender and null args; subclasses subscribe to stop
        /// the step that is running.
        /// </summary>
        public event CancelEventHandler Action_Cancel;

        /// <summary>
        /// Holds the thread of the most recent ExecThread call so a cancel handler can reach it.
        /// </summary>
        internal Thread Global_CurrentThread = null; //当前的线程

        /// <summary>
        /// 统一的执行线程方法
        /// </summary>
        /// <param name="di"></param>
        internal void ExecThread(MethodInvoker di)
        {
            //建立工作线程对象
            this.Global_CurrentThread = new Thread(new ThreadStart(di));
            // A background thread does not keep the process alive once the UI exits.
            this.Global_CurrentThread.IsBackground = true;
            this.Global_CurrentThread.Start();

            //等待当前工作线程完成后返回
            while (this.Global_CurrentThread.IsAlive)
            {
                // DoEvents keeps painting and clicks working, so a cancel click or a close can be
                // handled while this loop waits, re-entrantly inside this call.
                Application.DoEvents();
            }
        }

        internal ProcessStatus NowStatus
        {
            get
            {

                // Subclasses read this after each ExecThread to learn whether a cancel happened
                // during the step.
                return Global_CurrentStatus;
            }
        }

        //关闭主窗口
        private void CloseMe()
        {
            // Ends the process outright rather than closing only this form, since the main form is
            // only hidden and would otherwise keep the message loop alive.
            Environment.Exit(0);
        }



        /// <summary>
        /// 标题
        /// </summary>
        /// <param name="title"></param>
        internal void SetTitle(string title)
        {
            this.lblTitle.Text = title;
            this.Text = title;
        }


        /// <summary>
        /// 提示消息
        /// </summary>
        /// <param name="message"></param>
        internal void SetTipMsg(string TipMsg, Color color)
        {
            this.lblTip.Text = TipMsg;
            this.lblTip.ForeColor = color;
        }


        /// <summary>
        /// 设置当前的进度显示
        /// </summary>
        internal void SetProcessStatus(ProcessStatus status)
        {
            // Stored before the controls change so NowStatus reflects the new phase at once.
            Global_CurrentStatus = status;
            switch (status)
            {
                case ProcessStatus.UnBegin:
                    // The button stays disabled until the run moves to Processing, since there is
                    // nothing to cancel yet.
                    this.btnAction.Enabled = false;
                    this.btnAction.Text = "取消";
                    this.pgbProcess.Style = ProgressBarStyle.Blocks;
                    this.pgbProcess.Value = this.pgbProcess.Minimum;
                    break;
                case ProcessStatus.Processing:
                    this.btnAction.Text = "取消";
                    this.btnAction.Enabled = true;
                    // Marquee only animates because the steps report no percentage.
                    this.pgbProcess.Style = ProgressBarStyle.Marquee;
                    break;
                case ProcessStatus.End:
                    this.btnAction.Enabled = true;
                    this.btnAction.Text = "完成";
                    this.pgbProcess.Style = ProgressBarStyle.Blocks;
                    this.pgbProcess.Value = this.pgbProcess.Maximum;
                    break;
                case ProcessStatus.Cancel:
                    this.btnAction.Enabled = true;
                    this.btnAction.Text = "关闭";
                    this.pgbProcess.Style = ProgressBarStyle.Blocks;
                    // A cancelled run leaves the bar half full, 50 with the default Maximum of
                    // 100.
                    this.pgbProcess.Value = this.pgbProcess.Maximum / 2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 由用户取消当前的操作
        /// </summary>
        private void CancelByUser()
        {
            //调用委托
            Action_Cancel(null, null);

            //修改进度状态
            SetProcessStatus(ProcessStatus.Cancel);

            //修改当前提示信息
            SetTipMsg("您取消了当前的操作。", Color.Silver);
        }




        /// <summary>
        /// Phase of the whole run. This is a separate type from the per-step status shown by
        /// uctlProcessLabel.
        /// </summary>
        internal enum ProcessStatus
        {
            UnBegin = 0,
            Processing = 1,
            End = 2,
            Cancel = 3
        }




        public frmProcessBase()
        {
            InitializeComponent();
        }

        private void frmProcessBase_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = this.DisplayRectangle;
            int BorderWidth = 1;
            using (Pen pen = new Pen(Color.Silver, BorderWidth))
                e.Graphics.DrawRectangle(pen, 0, 0, rect.Width - BorderWidth, rect.Height - BorderWidth);
        }

        private void frmProcessBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are intercepted; other close reasons pass through
            // unchanged.
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    // Closing is allowed right away only when nothing is running, the run has
                    // finished or it was already cancelled; otherwise the first close request
                    // cancels instead of closing.
                    if (Global_CurrentStatus == ProcessStatus.Cancel || Global_CurrentStatus == ProcessStatus.UnBegin || Global_CurrentStatus == ProcessStatus.End)
                    {
                        CloseMe();
                    }
                    else
                    {
                        this.CancelByUser();
                        // Keeps the form open so the cancelled state is visible; a second close or
                        // a click on the button then exits.
                        e.Cancel = true;
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 响应按钮的点击动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAction_Click(object sender, EventArgs e)
        {
            switch (Global_CurrentStatus)
            {
                case ProcessStatus.UnBegin:
                case ProcessStatus.End:
                case ProcessStatus.Cancel:
                    // In every phase except Processing, the button ends the application.
                    CloseMe();
                    break;
                case ProcessStatus.Processing:
                    // Cancelling does not close the form; the button turns into "关闭" for the next
                    // click.
                    CancelByUser();
                    break;
                default:
                    break;
            }
        }


    }
}
