namespace i_Designer.Service.ConfigurationFileService.ViewModels
{
    partial class FmConfigurationFileSelect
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
            this.lbl_SelectVersion = new DevExpress.XtraEditors.LabelControl();
            this.cbx_SelectVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btn_Download = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_SelectVersion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_SelectVersion
            // 
            this.lbl_SelectVersion.Location = new System.Drawing.Point(20, 24);
            this.lbl_SelectVersion.Name = "lbl_SelectVersion";
            this.lbl_SelectVersion.Size = new System.Drawing.Size(120, 19);
            // 
            // cbx_SelectVersion
            // 
            this.cbx_SelectVersion.Location = new System.Drawing.Point(240, 20);
            this.cbx_SelectVersion.Name = "cbx_SelectVersion";
            this.cbx_SelectVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_SelectVersion.Size = new System.Drawing.Size(170, 26);
            // 
            // btn_Download
            // 
            this.btn_Download.Location = new System.Drawing.Point(320, 64);
            this.btn_Download.Name = "btn_Download";
            this.btn_Download.Size = new System.Drawing.Size(90, 30);
            this.btn_Download.Click += new System.EventHandler(this.btn_Download_Click);
            // 
            // FmConfigurationFileSelect
            // 
            this.AcceptButton = this.btn_Download;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 110);
            this.Controls.Add(this.lbl_SelectVersion);
            this.Controls.Add(this.cbx_SelectVersion);
            this.Controls.Add(this.btn_Download);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmConfigurationFileSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.cbx_SelectVersion.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbl_SelectVersion;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_SelectVersion;
        private DevExpress.XtraEditors.SimpleButton btn_Download;
    }
}
