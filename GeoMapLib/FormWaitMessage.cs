/*
 * Constructing the form only runs InitializeComponent, which lays out a single docked read-only
 * multiline text box.
 */
using System.Windows.Forms;

namespace GeoMapLib
{
    // 待ち時間中のメッセージを表示する小さなフォーム（Util.showWaitMessage / showWaitMessageForm が使う）
    public partial class FormWaitMessage : Form
    {
        public FormWaitMessage()
        {
            InitializeComponent();
        }
    }
}
