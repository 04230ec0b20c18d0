using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// Title bar of a scratch pad
    /// </summary>
    public class hkScratchPadBar : Label
    {
        public string TitleString
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
