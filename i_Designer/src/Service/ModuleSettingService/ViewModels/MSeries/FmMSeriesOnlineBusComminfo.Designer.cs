namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    partial class FmMSeriesOnlineBusComminfo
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
            this.cbx_ComPort = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_BaudRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_StopBits = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbx_Parity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btn_Connect = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_ComPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_BaudRate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_StopBits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Parity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Button = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_ComPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_BaudRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_StopBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_Parity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cbx_ComPort);
            this.layoutControl1.Controls.Add(this.cbx_BaudRate);
            this.layoutControl1.Controls.Add(this.cbx_StopBits);
            this.layoutControl1.Controls.Add(this.cbx_Parity);
            this.layoutControl1.Controls.Add(this.btn_Connect);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(420, 175);
            this.layoutControl1.TabIndex = 0;
            // 
            // cbx_ComPort
            // 
            this.cbx_ComPort.Name = "cbx_ComPort";
            this.cbx_ComPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_ComPort.StyleController = this.layoutControl1;
            this.cbx_ComPort.TabIndex = 1;
            // 
            // cbx_BaudRate
            // 
            this.cbx_BaudRate.Name = "cbx_BaudRate";
            this.cbx_BaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_BaudRate.Properties.Items.AddRange(new object[] {
            "2400", "4800", "9600", "19200", "38400", "57600", "115200"});
            this.cbx_BaudRate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_BaudRate.StyleController = this.layoutControl1;
            this.cbx_BaudRate.TabIndex = 2;
            // 
            // cbx_StopBits
            // 
            this.cbx_StopBits.Name = "cbx_StopBits";
            this.cbx_StopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_StopBits.Properties.Items.AddRange(new object[] {
            "One", "Two"});
            this.cbx_StopBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_StopBits.StyleController = this.layoutControl1;
            this.cbx_StopBits.TabIndex = 3;
            // 
            // cbx_Parity
            // 
            this.cbx_Parity.Name = "cbx_Parity";
            this.cbx_Parity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_Parity.Properties.Items.AddRange(new object[] {
            "None", "Odd", "Even"});
            this.cbx_Parity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_Parity.StyleController = this.layoutControl1;
            this.cbx_Parity.TabIndex = 4;
            // 
            // btn_Connect
            // 
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.StyleController = this.layoutControl1;
            this.btn_Connect.TabIndex = 5;
            this.btn_Connect.Text = "連接";
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_ComPort,
            this.lci_BaudRate,
            this.lci_StopBits,
            this.lci_Parity,
            this.lci_Button});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(420, 175);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lci_ComPort
            // 
            this.lci_ComPort.Control = this.cbx_ComPort;
            this.lci_ComPort.Location = new System.Drawing.Point(0, 0);
            this.lci_ComPort.Name = "lci_ComPort";
            this.lci_ComPort.Size = new System.Drawing.Size(400, 30);
            this.lci_ComPort.Text = "串行埠";
            this.lci_ComPort.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_BaudRate
            // 
            this.lci_BaudRate.Control = this.cbx_BaudRate;
            this.lci_BaudRate.Location = new System.Drawing.Point(0, 30);
            this.lci_BaudRate.Name = "lci_BaudRate";
            this.lci_BaudRate.Size = new System.Drawing.Size(400, 30);
            this.lci_BaudRate.Text = "波特率";
            this.lci_BaudRate.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_StopBits
            // 
            this.lci_StopBits.Control = this.cbx_StopBits;
            this.lci_StopBits.Location = new System.Drawing.Point(0, 60);
            this.lci_StopBits.Name = "lci_StopBits";
            this.lci_StopBits.Size = new System.Drawing.Size(400, 30);
            this.lci_StopBits.Text = "停止位";
            this.lci_StopBits.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_Parity
            // 
            this.lci_Parity.Control = this.cbx_Parity;
            this.lci_Parity.Location = new System.Drawing.Point(0, 90);
            this.lci_Parity.Name = "lci_Parity";
            this.lci_Parity.Size = new System.Drawing.Size(400, 30);
            this.lci_Parity.Text = "校验";
            this.lci_Parity.TextSize = new System.Drawing.Size(90, 19);
            // 
            // lci_Button
            // 
            this.lci_Button.Control = this.btn_Connect;
            this.lci_Button.Location = new System.Drawing.Point(0, 120);
            this.lci_Button.Name = "lci_Button";
            this.lci_Button.Size = new System.Drawing.Size(400, 31);
            this.lci_Button.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Button.TextVisible = false;
            // 
            // FmMSeriesOnlineBusComminfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 175);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmMSeriesOnlineBusComminfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "總線埠";
            this.Load += new System.EventHandler(this.fmMSeriesOnlineBusComminfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_ComPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_BaudRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_StopBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_Parity.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_ComPort;
        private DevExpress.XtraLayout.LayoutControlItem lci_ComPort;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_BaudRate;
        private DevExpress.XtraLayout.LayoutControlItem lci_BaudRate;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_StopBits;
        private DevExpress.XtraLayout.LayoutControlItem lci_StopBits;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_Parity;
        private DevExpress.XtraLayout.LayoutControlItem lci_Parity;
        private DevExpress.XtraEditors.SimpleButton btn_Connect;
        private DevExpress.XtraLayout.LayoutControlItem lci_Button;
    }
}
