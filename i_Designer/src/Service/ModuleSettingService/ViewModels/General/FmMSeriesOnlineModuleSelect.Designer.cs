namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    partial class FmMSeriesOnlineModuleSelect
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
            this.cbx_OriginalModuleSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btn_Confirm = new DevExpress.XtraEditors.SimpleButton();
            this.cbx_UpdateModuleSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectOriginalModule = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SelectUpdateModule = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_OriginalModuleSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_UpdateModuleSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectOriginalModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectUpdateModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cbx_OriginalModuleSelect);
            this.layoutControl1.Controls.Add(this.btn_Confirm);
            this.layoutControl1.Controls.Add(this.cbx_UpdateModuleSelect);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(764, 505);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // cbx_OriginalModuleSelect
            // 
            this.cbx_OriginalModuleSelect.Location = new System.Drawing.Point(114, 12);
            this.cbx_OriginalModuleSelect.Name = "cbx_OriginalModuleSelect";
            this.cbx_OriginalModuleSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_OriginalModuleSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_OriginalModuleSelect.Size = new System.Drawing.Size(266, 26);
            this.cbx_OriginalModuleSelect.StyleController = this.layoutControl1;
            this.cbx_OriginalModuleSelect.TabIndex = 4;
            this.cbx_OriginalModuleSelect.SelectedIndexChanged += new System.EventHandler(this.cbx_OriginalModuleSelect_SelectedIndexChanged);
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Location = new System.Drawing.Point(12, 466);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(740, 27);
            this.btn_Confirm.StyleController = this.layoutControl1;
            this.btn_Confirm.TabIndex = 5;
            this.btn_Confirm.Text = "確定";
            this.btn_Confirm.Click += new System.EventHandler(this.btn_ModuleSettingImport_Click);
            // 
            // cbx_UpdateModuleSelect
            // 
            this.cbx_UpdateModuleSelect.Location = new System.Drawing.Point(486, 12);
            this.cbx_UpdateModuleSelect.Name = "cbx_UpdateModuleSelect";
            this.cbx_UpdateModuleSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_UpdateModuleSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_UpdateModuleSelect.Size = new System.Drawing.Size(266, 26);
            this.cbx_UpdateModuleSelect.StyleController = this.layoutControl1;
            this.cbx_UpdateModuleSelect.TabIndex = 6;
            this.cbx_UpdateModuleSelect.SelectedIndexChanged += new System.EventHandler(this.cbx_UpdateModuleSelect_SelectedIndexChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.SelectOriginalModule,
            this.layoutControlGroup2,
            this.SelectUpdateModule,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(764, 505);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btn_Confirm;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 454);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(744, 31);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // SelectOriginalModule
            // 
            this.SelectOriginalModule.Control = this.cbx_OriginalModuleSelect;
            this.SelectOriginalModule.Location = new System.Drawing.Point(0, 0);
            this.SelectOriginalModule.Name = "SelectOriginalModule";
            this.SelectOriginalModule.Size = new System.Drawing.Size(372, 30);
            this.SelectOriginalModule.Text = "原始模組選擇";
            this.SelectOriginalModule.TextSize = new System.Drawing.Size(90, 19);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 30);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(372, 424);
            // 
            // SelectUpdateModule
            // 
            this.SelectUpdateModule.Control = this.cbx_UpdateModuleSelect;
            this.SelectUpdateModule.Location = new System.Drawing.Point(372, 0);
            this.SelectUpdateModule.Name = "SelectUpdateModule";
            this.SelectUpdateModule.Size = new System.Drawing.Size(372, 30);
            this.SelectUpdateModule.Text = "匯入模組選擇";
            this.SelectUpdateModule.TextSize = new System.Drawing.Size(90, 19);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.Location = new System.Drawing.Point(372, 30);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(372, 424);
            // 
            // FmMSeriesOnlineModuleSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 505);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MinimizeBox = false;
            this.Name = "FmMSeriesOnlineModuleSelect";
            this.Text = "模組參數匯入";
            this.Load += new System.EventHandler(this.fmOnlineModuleSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_OriginalModuleSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_UpdateModuleSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectOriginalModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectUpdateModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_OriginalModuleSelect;
        private DevExpress.XtraEditors.SimpleButton btn_Confirm;
        private DevExpress.XtraLayout.LayoutControlItem SelectOriginalModule;
        private DevExpress.XtraLayout.LayoutControlItem lyDetailMasterCompare_original = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailGatewayCompare_original = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailDigitalCompare_original = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailAnalogCompare_original = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailRTCompare_original = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailRelayCompare_original = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraEditors.ComboBoxEdit cbx_UpdateModuleSelect;
        private DevExpress.XtraLayout.LayoutControlItem SelectUpdateModule;
        private DevExpress.XtraLayout.LayoutControlItem lyDetailMasterCompare_update = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailGatewayCompare_update = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailDigitalCompare_update = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailAnalogCompare_update = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailRTCompare_update = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailRelayCompare_update = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
    }
}
