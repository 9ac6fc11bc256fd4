using System;
using System.Windows.Forms;
using URMLAddin.StaticClasses;

namespace URMLAddin.Forms
{
    /// <summary>
    /// The splash shown while the add-in connects; it closes itself after a few seconds, because its
    /// thread keeps the host's process alive while it is open.
    /// </summary>
    public partial class StartUpScreen : Form
    {
        private const int TicksShown = 6;
        private string _dots = ".";
        private int _ticks;

        public StartUpScreen()
        {
            InitializeComponent();
        }

        private void DotsTimer_Tick(object sender, EventArgs e)
        {
            _dots = LoadEmbeddedResource.ChangeDots(_dots);
            _loadingLabel.Text = "Loading" + _dots;
            if (++_ticks == TicksShown)
            {
                Close();
            }
        }
    }
}
