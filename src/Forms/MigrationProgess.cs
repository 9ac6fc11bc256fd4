using System;
using System.Windows.Forms;
using URMLAddin.StaticClasses;

namespace URMLAddin.Forms
{
    /// <summary>
    /// Shown on its own thread while a model is migrated. The add-in creates it and calls
    /// EndMigration; its timer, started on the form's own thread, then closes it.
    /// </summary>
    public partial class MigrationProgess : Form
    {
        private string _dots = ".";
        private volatile bool _migrationEnded;

        public MigrationProgess()
        {
            InitializeComponent();
        }

        public void EndMigration()
        {
            _migrationEnded = true;
        }

        private void MigrationProgess_Load(object sender, EventArgs e)
        {
            _dotsTimer.Start();
        }

        private void DotsTimer_Tick(object sender, EventArgs e)
        {
            if (_migrationEnded)
            {
                Close();
                return;
            }

            _dots = LoadEmbeddedResource.ChangeDots(_dots);
            _migratingLabel.Text = "Migrating" + _dots;
        }
    }
}
