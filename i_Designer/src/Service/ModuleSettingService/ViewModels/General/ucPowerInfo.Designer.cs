namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    partial class ucPowerInfo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lbl_PowerCount = new DevExpress.XtraEditors.LabelControl();
            this.ly_PowerCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_ModuleCount = new DevExpress.XtraEditors.LabelControl();
            this.ly_ModuleCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_SystemCurrent = new DevExpress.XtraEditors.LabelControl();
            this.ly_SystemCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_FieldCurrent = new DevExpress.XtraEditors.LabelControl();
            this.ly_FieldCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_RemainingSystemCurrent = new DevExpress.XtraEditors.LabelControl();
            this.ly_RemainingSystemCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_RemainingFieldCurrent = new DevExpress.XtraEditors.LabelControl();
            this.ly_RemainingFieldCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_SystemStatus = new DevExpress.XtraEditors.LabelControl();
            this.ly_SystemStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbl_FieldStatus = new DevExpress.XtraEditors.LabelControl();
            this.ly_FieldStatus = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(400, 176);
            this.layoutControl1.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ly_PowerCount
            // 
            this.lbl_PowerCount.Name = "lbl_PowerCount";
            this.ly_PowerCount.Name = "ly_PowerCount";
            this.ly_PowerCount.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_PowerCount);
            this.ly_PowerCount.Control = this.lbl_PowerCount;
            // 
            // ly_ModuleCount
            // 
            this.lbl_ModuleCount.Name = "lbl_ModuleCount";
            this.ly_ModuleCount.Name = "ly_ModuleCount";
            this.ly_ModuleCount.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_ModuleCount);
            this.ly_ModuleCount.Control = this.lbl_ModuleCount;
            // 
            // ly_SystemCurrent
            // 
            this.lbl_SystemCurrent.Name = "lbl_SystemCurrent";
            this.ly_SystemCurrent.Name = "ly_SystemCurrent";
            this.ly_SystemCurrent.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_SystemCurrent);
            this.ly_SystemCurrent.Control = this.lbl_SystemCurrent;
            // 
            // ly_FieldCurrent
            // 
            this.lbl_FieldCurrent.Name = "lbl_FieldCurrent";
            this.ly_FieldCurrent.Name = "ly_FieldCurrent";
            this.ly_FieldCurrent.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_FieldCurrent);
            this.ly_FieldCurrent.Control = this.lbl_FieldCurrent;
            // 
            // ly_RemainingSystemCurrent
            // 
            this.lbl_RemainingSystemCurrent.Name = "lbl_RemainingSystemCurrent";
            this.ly_RemainingSystemCurrent.Name = "ly_RemainingSystemCurrent";
            this.ly_RemainingSystemCurrent.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_RemainingSystemCurrent);
            this.ly_RemainingSystemCurrent.Control = this.lbl_RemainingSystemCurrent;
            // 
            // ly_RemainingFieldCurrent
            // 
            this.lbl_RemainingFieldCurrent.Name = "lbl_RemainingFieldCurrent";
            this.ly_RemainingFieldCurrent.Name = "ly_RemainingFieldCurrent";
            this.ly_RemainingFieldCurrent.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_RemainingFieldCurrent);
            this.ly_RemainingFieldCurrent.Control = this.lbl_RemainingFieldCurrent;
            // 
            // ly_SystemStatus
            // 
            this.lbl_SystemStatus.Name = "lbl_SystemStatus";
            this.ly_SystemStatus.Name = "ly_SystemStatus";
            this.ly_SystemStatus.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_SystemStatus);
            this.ly_SystemStatus.Control = this.lbl_SystemStatus;
            // 
            // ly_FieldStatus
            // 
            this.lbl_FieldStatus.Name = "lbl_FieldStatus";
            this.ly_FieldStatus.Name = "ly_FieldStatus";
            this.ly_FieldStatus.TextSize = new System.Drawing.Size(230, 0);
            this.layoutControlGroup1.Items.Add(this.ly_FieldStatus);
            this.ly_FieldStatus.Control = this.lbl_FieldStatus;
            // 
            // ucPowerInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ucPowerInfo";
            this.Size = new System.Drawing.Size(400, 176);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LabelControl lbl_PowerCount;
        private DevExpress.XtraLayout.LayoutControlItem ly_PowerCount;
        private DevExpress.XtraEditors.LabelControl lbl_ModuleCount;
        private DevExpress.XtraLayout.LayoutControlItem ly_ModuleCount;
        private DevExpress.XtraEditors.LabelControl lbl_SystemCurrent;
        private DevExpress.XtraLayout.LayoutControlItem ly_SystemCurrent;
        private DevExpress.XtraEditors.LabelControl lbl_FieldCurrent;
        private DevExpress.XtraLayout.LayoutControlItem ly_FieldCurrent;
        private DevExpress.XtraEditors.LabelControl lbl_RemainingSystemCurrent;
        private DevExpress.XtraLayout.LayoutControlItem ly_RemainingSystemCurrent;
        private DevExpress.XtraEditors.LabelControl lbl_RemainingFieldCurrent;
        private DevExpress.XtraLayout.LayoutControlItem ly_RemainingFieldCurrent;
        private DevExpress.XtraEditors.LabelControl lbl_SystemStatus;
        private DevExpress.XtraLayout.LayoutControlItem ly_SystemStatus;
        private DevExpress.XtraEditors.LabelControl lbl_FieldStatus;
        private DevExpress.XtraLayout.LayoutControlItem ly_FieldStatus;
    }
}
