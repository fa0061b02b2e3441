/*
 * Borderless launcher window. A mouse press anywhere on the form drags it, and a one-pixel silver
 * border is painted by hand. The version label is filled from the product version. The install and
 * uninstall links each ask for confirmation, then hide this form and show the matching progress
 * form.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Setup_CopyPathExt
{
    public partial class frmMain : Form
    {
        #region 控制窗口移动的API
        private const int WM_NCLBUTTONDOWN = 0xA1;    //定义鼠标左键按下    
        private const int HTCAPTION = 2;    //定义标题栏的[x,y]，并将>HTCAPTION点击消息向上传递    
        [DllImport("user32.dll")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);    //发送消息函数    
        [DllImport("user32.dll")]
        private static extern int ReleaseCapture();    //释放对当前程序的鼠标捕获

        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // Releasing the mouse capture and then sending a left-button-down on the caption hit
            // area makes Windows run its own move loop, so the borderless form can be dragged from
            // any point.
            SendMessage(this.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }
        #endregion

        #region 显示版本信息
        private void ShowVersion()
        {
            this.lblVersion.Text = "V " + Application.ProductVersion;
        }
        #endregion

        public frmMain()
        {
            InitializeComponent();
            ShowVersion();
        }



        private void btnClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void btnViewWebPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://downloads.example/product015.htm");
        }

        private void frmMain_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = this.DisplayRectangle;
            // Subtracting the pen width keeps the right and bottom edges inside the client area:
            // on 640x480 the rectangle runs from 0 to 639 and 0 to 479.
            int BorderWidth=1;
            using (Pen pen = new Pen(Color.Silver, BorderWidth))
                e.Graphics.DrawRectangle(pen, 0, 0, rect.Width - BorderWidth, rect.Height - BorderWidth);
        }

        private void btnUnSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("是否要移除程序的所有组件?", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The form is hidden, not closed, because closing the form passed to
                // Application.Run would end the message loop along with the new form.
                this.Hide();
                new frmUnSetup().Show();
            }

        }

        private void BtnSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("是否立即安装所有组件?", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Hide();
                new frmSetup().Show();
            }
        }
    }
}
