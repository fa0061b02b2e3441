/*
 * A step row for the install and uninstall windows, made of a mark label and a text label. Setting
 * Status stores the value and redraws the mark as an arrow, tick, cross or circle, in blue, green,
 * red or gray. The forms set the row's text through TextContext.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Setup_CopyPathExt
{
    /// <summary>
    /// 安装/卸载过程中的一个步骤：状态标记加上步骤的文字
    /// </summary>
    public partial class uctlProcessLabel : UserControl
    {
        /// <summary>
        /// 步骤的状态
        /// </summary>
        public enum ProcessStatus
        {
            /// <summary>
            /// UnBgin is the starting value of the field and of the constructor. It has no case of
            /// its own and falls to the gray circle.
            /// </summary>
            UnBgin = 0,
            Processing = 1,
            Ok = 2,
            Error = 3
        }

        ProcessStatus Global_Status = ProcessStatus.UnBgin;

        public ProcessStatus Status
        {
            get
            {
                return Global_Status;
            }
            set
            {
                // The value is stored before the switch, so Status returns it even for a number
                // outside the enum, which shows the gray circle.
                Global_Status = value;
                switch (value)
                {
                    case ProcessStatus.Processing:
                        this.lblMark.Text = "→";
                        this.lblMark.ForeColor = Color.Blue;
                        break;
                    case ProcessStatus.Ok:
                        this.lblMark.Text = "√";
                        this.lblMark.ForeColor = Color.Green;
                        break;
                    case ProcessStatus.Error:
                        this.lblMark.Text = "×";
                        this.lblMark.ForeColor = Color.Red;
                        break;
                    default:
                        this.lblMark.Text = "○";
                        this.lblMark.ForeColor = Color.Gray;
                        break;
                }
            }
        }

        /// <summary>
        /// 步骤的文字
        /// </summary>
        public string TextContext
        {
            get
            {
                // Passes through to lblText, which has AutoSize on, so longer text widens the
                // label.
                return this.lblText.Text;
            }
            set
            {
                this.lblText.Text = value;
            }
        }

        public uctlProcessLabel()
        {
            InitializeComponent();
            // The setter needs lblMark, so it must run after InitializeComponent. This call gives
            // the circle its gray color, which the designer does not set.
            this.Status = ProcessStatus.UnBgin;
        }
    }
}
