namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    partial class FmModuleImport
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
            this.lbl_OriginalModule = new DevExpress.XtraEditors.LabelControl();
            this.cbx_OriginalModuleSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbl_UpdateModule = new DevExpress.XtraEditors.LabelControl();
            this.cbx_UpdateModuleSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gridDiff = new DevExpress.XtraGrid.GridControl();
            this.gridDiffView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOldValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btn_Confirm = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_OriginalModuleSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_UpdateModuleSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiffView)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_OriginalModule
            // 
            this.lbl_OriginalModule.Location = new System.Drawing.Point(12, 16);
            this.lbl_OriginalModule.Name = "lbl_OriginalModule";
            this.lbl_OriginalModule.Size = new System.Drawing.Size(330, 19);
            // 
            // cbx_OriginalModuleSelect
            // 
            this.cbx_OriginalModuleSelect.Location = new System.Drawing.Point(12, 40);
            this.cbx_OriginalModuleSelect.Name = "cbx_OriginalModuleSelect";
            this.cbx_OriginalModuleSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_OriginalModuleSelect.Size = new System.Drawing.Size(330, 26);
            this.cbx_OriginalModuleSelect.SelectedIndexChanged += new System.EventHandler(this.cbx_ModuleSelect_SelectedIndexChanged);
            // 
            // lbl_UpdateModule
            // 
            this.lbl_UpdateModule.Location = new System.Drawing.Point(358, 16);
            this.lbl_UpdateModule.Name = "lbl_UpdateModule";
            this.lbl_UpdateModule.Size = new System.Drawing.Size(330, 19);
            // 
            // cbx_UpdateModuleSelect
            // 
            this.cbx_UpdateModuleSelect.Location = new System.Drawing.Point(358, 40);
            this.cbx_UpdateModuleSelect.Name = "cbx_UpdateModuleSelect";
            this.cbx_UpdateModuleSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbx_UpdateModuleSelect.Size = new System.Drawing.Size(330, 26);
            this.cbx_UpdateModuleSelect.SelectedIndexChanged += new System.EventHandler(this.cbx_ModuleSelect_SelectedIndexChanged);
            // 
            // gridDiff
            // 
            this.gridDiff.Location = new System.Drawing.Point(12, 80);
            this.gridDiff.MainView = this.gridDiffView;
            this.gridDiff.Name = "gridDiff";
            this.gridDiff.Size = new System.Drawing.Size(676, 330);
            this.gridDiff.ViewCollection.Add(this.gridDiffView);
            // 
            // gridDiffView
            // 
            this.gridDiffView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPath,
            this.colOldValue,
            this.colNewValue});
            this.gridDiffView.GridControl = this.gridDiff;
            this.gridDiffView.Name = "gridDiffView";
            this.gridDiffView.OptionsBehavior.Editable = false;
            // 
            // colPath
            // 
            this.colPath.FieldName = "Path";
            this.colPath.Name = "colPath";
            this.colPath.Visible = true;
            this.colPath.VisibleIndex = 0;
            // 
            // colOldValue
            // 
            this.colOldValue.FieldName = "OldValue";
            this.colOldValue.Name = "colOldValue";
            this.colOldValue.Visible = true;
            this.colOldValue.VisibleIndex = 1;
            // 
            // colNewValue
            // 
            this.colNewValue.FieldName = "NewValue";
            this.colNewValue.Name = "colNewValue";
            this.colNewValue.Visible = true;
            this.colNewValue.VisibleIndex = 2;
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Location = new System.Drawing.Point(598, 422);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(90, 30);
            this.btn_Confirm.Click += new System.EventHandler(this.btn_Confirm_Click);
            // 
            // FmModuleImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 464);
            this.Controls.Add(this.lbl_OriginalModule);
            this.Controls.Add(this.cbx_OriginalModuleSelect);
            this.Controls.Add(this.lbl_UpdateModule);
            this.Controls.Add(this.cbx_UpdateModuleSelect);
            this.Controls.Add(this.gridDiff);
            this.Controls.Add(this.btn_Confirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmModuleImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FmModuleImport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_OriginalModuleSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_UpdateModuleSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiffView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbl_OriginalModule;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_OriginalModuleSelect;
        private DevExpress.XtraEditors.LabelControl lbl_UpdateModule;
        private DevExpress.XtraEditors.ComboBoxEdit cbx_UpdateModuleSelect;
        private DevExpress.XtraGrid.GridControl gridDiff;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDiffView;
        private DevExpress.XtraGrid.Columns.GridColumn colPath;
        private DevExpress.XtraGrid.Columns.GridColumn colOldValue;
        private DevExpress.XtraGrid.Columns.GridColumn colNewValue;
        private DevExpress.XtraEditors.SimpleButton btn_Confirm;
    }
}
