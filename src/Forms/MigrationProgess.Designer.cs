namespace URMLAddin.Forms
{
    partial class MigrationProgess
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._loadingBarPictureBox = new System.Windows.Forms.PictureBox();
            this._migratingLabel = new System.Windows.Forms.Label();
            this._dotsTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._loadingBarPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _loadingBarPictureBox
            // 
            this._loadingBarPictureBox.Image = global::URMLAddin.Properties.Resources.loadingBar;
            this._loadingBarPictureBox.Location = new System.Drawing.Point(12, 12);
            this._loadingBarPictureBox.Name = "_loadingBarPictureBox";
            this._loadingBarPictureBox.Size = new System.Drawing.Size(240, 16);
            // 
            // _migratingLabel
            // 
            this._migratingLabel.Location = new System.Drawing.Point(12, 36);
            this._migratingLabel.Name = "_migratingLabel";
            this._migratingLabel.Size = new System.Drawing.Size(240, 20);
            this._migratingLabel.Text = "Migrating.";
            // 
            // _dotsTimer
            // 
            this._dotsTimer.Interval = 300;
            this._dotsTimer.Tick += new System.EventHandler(this.DotsTimer_Tick);
            // 
            // MigrationProgess
            // 
            this.ClientSize = new System.Drawing.Size(264, 66);
            this.ControlBox = false;
            this.Controls.Add(this._migratingLabel);
            this.Controls.Add(this._loadingBarPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MigrationProgess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Migrating to URML Version 1.00";
            this.Load += new System.EventHandler(this.MigrationProgess_Load);
            ((System.ComponentModel.ISupportInitialize)(this._loadingBarPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox _loadingBarPictureBox;
        private System.Windows.Forms.Label _migratingLabel;
        private System.Windows.Forms.Timer _dotsTimer;
    }
}
