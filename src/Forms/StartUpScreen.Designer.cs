namespace URMLAddin.Forms
{
    partial class StartUpScreen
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
            this._logoPictureBox = new System.Windows.Forms.PictureBox();
            this._loadingLabel = new System.Windows.Forms.Label();
            this._dotsTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _logoPictureBox
            // 
            this._logoPictureBox.Image = global::URMLAddin.Properties.Resources.urml_logo;
            this._logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this._logoPictureBox.Name = "_logoPictureBox";
            this._logoPictureBox.Size = new System.Drawing.Size(240, 80);
            // 
            // _loadingLabel
            // 
            this._loadingLabel.Location = new System.Drawing.Point(12, 100);
            this._loadingLabel.Name = "_loadingLabel";
            this._loadingLabel.Size = new System.Drawing.Size(240, 20);
            this._loadingLabel.Text = "Loading.";
            // 
            // _dotsTimer
            // 
            this._dotsTimer.Enabled = true;
            this._dotsTimer.Interval = 500;
            this._dotsTimer.Tick += new System.EventHandler(this.DotsTimer_Tick);
            // 
            // StartUpScreen
            // 
            this.ClientSize = new System.Drawing.Size(264, 130);
            this.Controls.Add(this._loadingLabel);
            this.Controls.Add(this._logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartUpScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "URML";
            ((System.ComponentModel.ISupportInitialize)(this._logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox _logoPictureBox;
        private System.Windows.Forms.Label _loadingLabel;
        private System.Windows.Forms.Timer _dotsTimer;
    }
}
