using System;
using System.Windows.Forms;

namespace URMLAddin.Forms
{
    /// <summary>
    /// Names the add-in and the URML version it writes.
    /// </summary>
    public partial class AboutURMLForm : Form
    {
        public AboutURMLForm()
        {
            InitializeComponent();
            _versionLabel.Text = URMLSettings.UrmlVersion;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
