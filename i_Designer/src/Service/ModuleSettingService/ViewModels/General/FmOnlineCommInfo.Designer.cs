namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    partial class FmOnlineCommInfo
    {
        private System.ComponentModel.IContainer components = null;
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cbx_CommMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_ComName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_NetworkAdapter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btn_SaveSettings = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_CommMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.ly_ComName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ly_NetworkAdapter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cbx_CommMode);
            this.layoutControl1.Controls.Add(this.cbx_ComName);
            this.layoutControl1.Controls.Add(this.cbx_NetworkAdapter);
            this.layoutControl1.Controls.Add(this.btn_SaveSettings);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(460, 160);
            // 
            // cbx_CommMode
            // 
            this.cbx_CommMode.Name = "cbx_CommMode";
            this.cbx_CommMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_CommMode.StyleController = this.layoutControl1;
            // 
            // cbx_ComName
            // 
            this.cbx_ComName.Name = "cbx_ComName";
            this.cbx_ComName.StyleController = this.layoutControl1;
            // 
            // cbx_NetworkAdapter
            // 
            this.cbx_NetworkAdapter.Name = "cbx_NetworkAdapter";
            this.cbx_NetworkAdapter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_NetworkAdapter.StyleController = this.layoutControl1;
            // 
            // btn_SaveSettings
            // 
            this.btn_SaveSettings.Name = "btn_SaveSettings";
            this.btn_SaveSettings.StyleController = this.layoutControl1;
            this.btn_SaveSettings.Click += new System.EventHandler(this.btn_SaveSettings_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_CommMode,
            this.ly_ComName,
            this.ly_NetworkAdapter,
            this.layoutControlItem4});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(460, 160);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ly_CommMode
            // 
            this.ly_CommMode.Control = this.cbx_CommMode;
            this.ly_CommMode.Location = new System.Drawing.Point(0, 0);
            this.ly_CommMode.Name = "ly_CommMode";
            this.ly_CommMode.Size = new System.Drawing.Size(440, 30);
            this.ly_CommMode.TextSize = new System.Drawing.Size(100, 19);
            // 
            // ly_ComName
            // 
            this.ly_ComName.Control = this.cbx_ComName;
            this.ly_ComName.Location = new System.Drawing.Point(0, 30);
            this.ly_ComName.Name = "ly_ComName";
            this.ly_ComName.Size = new System.Drawing.Size(440, 30);
            this.ly_ComName.TextSize = new System.Drawing.Size(100, 19);
            // 
            // ly_NetworkAdapter
            // 
            this.ly_NetworkAdapter.Control = this.cbx_NetworkAdapter;
            this.ly_NetworkAdapter.Location = new System.Drawing.Point(0, 60);
            this.ly_NetworkAdapter.Name = "ly_NetworkAdapter";
            this.ly_NetworkAdapter.Size = new System.Drawing.Size(440, 30);
            this.ly_NetworkAdapter.TextSize = new System.Drawing.Size(100, 19);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btn_SaveSettings;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(440, 34);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // FmOnlineCommInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 160);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmOnlineCommInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FmOnlineCommInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_CommMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_ComName;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_NetworkAdapter;
        private DevExpress.XtraEditors.SimpleButton btn_SaveSettings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ly_CommMode;
        private DevExpress.XtraLayout.LayoutControlItem ly_ComName;
        private DevExpress.XtraLayout.LayoutControlItem ly_NetworkAdapter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    }
}
