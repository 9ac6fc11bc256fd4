namespace URMLAddin.Forms
{
    partial class AboutURMLForm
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
            this._logoPictureBox = new System.Windows.Forms.PictureBox();
            this._nameLabel = new System.Windows.Forms.Label();
            this._versionLabel = new System.Windows.Forms.Label();
            this._closeButton = new System.Windows.Forms.Button();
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
            // _nameLabel
            // 
            this._nameLabel.Location = new System.Drawing.Point(12, 100);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(240, 20);
            this._nameLabel.Text = "URML Add-in";
            // 
            // _versionLabel
            // 
            this._versionLabel.Location = new System.Drawing.Point(12, 124);
            this._versionLabel.Name = "_versionLabel";
            this._versionLabel.Size = new System.Drawing.Size(240, 20);
            // 
            // _closeButton
            // 
            this._closeButton.Location = new System.Drawing.Point(177, 152);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(75, 23);
            this._closeButton.Text = "Close";
            this._closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // AboutURMLForm
            // 
            this.ClientSize = new System.Drawing.Size(264, 187);
            this.Controls.Add(this._closeButton);
            this.Controls.Add(this._versionLabel);
            this.Controls.Add(this._nameLabel);
            this.Controls.Add(this._logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutURMLForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About URML";
            ((System.ComponentModel.ISupportInitialize)(this._logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox _logoPictureBox;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.Label _versionLabel;
        private System.Windows.Forms.Button _closeButton;
    }
}
