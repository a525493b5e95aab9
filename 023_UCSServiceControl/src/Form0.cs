using System.Windows.Forms;

namespace UCSServiceControl
{
    /// <summary>
    /// Splash window Form1 shows while it looks up the services and builds its menus; Form1 shows,
    /// refreshes and closes it.
    /// </summary>
    public partial class Form0 : Form
    {
        public Form0()
        {
            InitializeComponent();
        }
    }
}
