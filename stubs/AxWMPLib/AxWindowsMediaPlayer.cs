// Stand-in for the Windows Media Player ActiveX control, which needs COM and a
// media renderer that can't be had here. It plays nothing: it keeps the URL it
// is given and shows it as its text, so that a person sees what would play.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Label, ISupportInitialize
    {
        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public AxHost.State OcxState { get; set; }

        public bool enableContextMenu { get; set; }

        public string URL
        {
            get { return Text; }
            set { Text = value; }
        }

        public void close()
        {
            Text = "";
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
