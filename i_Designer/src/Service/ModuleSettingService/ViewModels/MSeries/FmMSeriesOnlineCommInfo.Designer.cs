namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    partial class FmMSeriesOnlineCommInfo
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
            this.cbx_DeviceIPAddress = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_MSComName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_SimpleSlaveComName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btn_SaveSettings = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_CommMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_DeviceIPAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_MSComName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_SimpleSlaveComName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Button = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_CommMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_DeviceIPAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_MSComName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_SimpleSlaveComName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cbx_CommMode);
            this.layoutControl1.Controls.Add(this.cbx_DeviceIPAddress);
            this.layoutControl1.Controls.Add(this.cbx_MSComName);
            this.layoutControl1.Controls.Add(this.cbx_SimpleSlaveComName);
            this.layoutControl1.Controls.Add(this.btn_SaveSettings);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(420, 175);
            this.layoutControl1.TabIndex = 0;
            // 
            // cbx_CommMode
            // 
            this.cbx_CommMode.Name = "cbx_CommMode";
            this.cbx_CommMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_CommMode.Properties.Items.AddRange(new object[] {
            "通訊模組",
            "控制器模組",
            "SimpleSlave",
            "總線埠"});
            this.cbx_CommMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_CommMode.StyleController = this.layoutControl1;
            this.cbx_CommMode.TabIndex = 1;
            // 
            // cbx_DeviceIPAddress
            // 
            this.cbx_DeviceIPAddress.Name = "cbx_DeviceIPAddress";
            this.cbx_DeviceIPAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_DeviceIPAddress.StyleController = this.layoutControl1;
            this.cbx_DeviceIPAddress.TabIndex = 2;
            // 
            // cbx_MSComName
            // 
            this.cbx_MSComName.Name = "cbx_MSComName";
            this.cbx_MSComName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_MSComName.StyleController = this.layoutControl1;
            this.cbx_MSComName.TabIndex = 3;
            // 
            // cbx_SimpleSlaveComName
            // 
            this.cbx_SimpleSlaveComName.Name = "cbx_SimpleSlaveComName";
            this.cbx_SimpleSlaveComName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_SimpleSlaveComName.StyleController = this.layoutControl1;
            this.cbx_SimpleSlaveComName.TabIndex = 4;
            // 
            // btn_SaveSettings
            // 
            this.btn_SaveSettings.Name = "btn_SaveSettings";
            this.btn_SaveSettings.StyleController = this.layoutControl1;
            this.btn_SaveSettings.TabIndex = 5;
            this.btn_SaveSettings.Text = "儲存設置";
            this.btn_SaveSettings.Click += new System.EventHandler(this.btn_SaveSettings_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_CommMode,
            this.lci_DeviceIPAddress,
            this.lci_MSComName,
            this.lci_SimpleSlaveComName,
            this.lci_Button});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(420, 175);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lci_CommMode
            // 
            this.lci_CommMode.Control = this.cbx_CommMode;
            this.lci_CommMode.Location = new System.Drawing.Point(0, 0);
            this.lci_CommMode.Name = "lci_CommMode";
            this.lci_CommMode.Size = new System.Drawing.Size(400, 30);
            this.lci_CommMode.Text = "連線模式";
            this.lci_CommMode.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_DeviceIPAddress
            // 
            this.lci_DeviceIPAddress.Control = this.cbx_DeviceIPAddress;
            this.lci_DeviceIPAddress.Location = new System.Drawing.Point(0, 30);
            this.lci_DeviceIPAddress.Name = "lci_DeviceIPAddress";
            this.lci_DeviceIPAddress.Size = new System.Drawing.Size(400, 30);
            this.lci_DeviceIPAddress.Text = "IP位址";
            this.lci_DeviceIPAddress.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_MSComName
            // 
            this.lci_MSComName.Control = this.cbx_MSComName;
            this.lci_MSComName.Location = new System.Drawing.Point(0, 60);
            this.lci_MSComName.Name = "lci_MSComName";
            this.lci_MSComName.Size = new System.Drawing.Size(400, 30);
            this.lci_MSComName.Text = "連接埠";
            this.lci_MSComName.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_SimpleSlaveComName
            // 
            this.lci_SimpleSlaveComName.Control = this.cbx_SimpleSlaveComName;
            this.lci_SimpleSlaveComName.Location = new System.Drawing.Point(0, 90);
            this.lci_SimpleSlaveComName.Name = "lci_SimpleSlaveComName";
            this.lci_SimpleSlaveComName.Size = new System.Drawing.Size(400, 30);
            this.lci_SimpleSlaveComName.Text = "連接埠";
            this.lci_SimpleSlaveComName.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_Button
            // 
            this.lci_Button.Control = this.btn_SaveSettings;
            this.lci_Button.Location = new System.Drawing.Point(0, 120);
            this.lci_Button.Name = "lci_Button";
            this.lci_Button.Size = new System.Drawing.Size(400, 31);
            this.lci_Button.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Button.TextVisible = false;
            // 
            // FmMSeriesOnlineCommInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 175);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmMSeriesOnlineCommInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "連線資訊";
            this.Load += new System.EventHandler(this.fmMSeriesOnlineCommInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_CommMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_DeviceIPAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_MSComName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_SimpleSlaveComName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_CommMode;
        private DevExpress.XtraLayout.LayoutControlItem lci_CommMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_DeviceIPAddress;
        private DevExpress.XtraLayout.LayoutControlItem lci_DeviceIPAddress;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_MSComName;
        private DevExpress.XtraLayout.LayoutControlItem lci_MSComName;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_SimpleSlaveComName;
        private DevExpress.XtraLayout.LayoutControlItem lci_SimpleSlaveComName;
        private DevExpress.XtraEditors.SimpleButton btn_SaveSettings;
        private DevExpress.XtraLayout.LayoutControlItem lci_Button;
    }
}
