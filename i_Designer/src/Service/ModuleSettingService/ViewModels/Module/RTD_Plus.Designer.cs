namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    partial class RTD_Plus
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ModuleProductInfoGrid = new DevExpress.XtraGrid.GridControl();
            this.ModuleProductInfoGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpecificationsType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colchIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ModuleProductInfoGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(582, 363);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ModuleProductInfoGrid.Location = new System.Drawing.Point(0, 0);
            this.ModuleProductInfoGrid.MainView = this.ModuleProductInfoGridView;
            this.ModuleProductInfoGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            this.ModuleProductInfoGrid.Size = new System.Drawing.Size(582, 363);
            this.ModuleProductInfoGrid.TabIndex = 12;
            this.ModuleProductInfoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ModuleProductInfoGridView});
            // 
            // ModuleProductInfoGridView
            // 
            this.ModuleProductInfoGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex,
            this.colchIndex});
            this.ModuleProductInfoGridView.DetailHeight = 391;
            this.ModuleProductInfoGridView.GridControl = this.ModuleProductInfoGrid;
            this.ModuleProductInfoGridView.GroupCount = 1;
            this.ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            this.ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            this.ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            this.ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            this.ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            this.ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            this.ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            this.ModuleProductInfoGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colID, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "Group";
            this.colID.MinWidth = 22;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Width = 84;
            // 
            // colSpecificationsType
            // 
            this.colSpecificationsType.Caption = "SpecificationsType";
            this.colSpecificationsType.FieldName = "Item";
            this.colSpecificationsType.MinWidth = 22;
            this.colSpecificationsType.Name = "colSpecificationsType";
            this.colSpecificationsType.OptionsColumn.AllowEdit = false;
            this.colSpecificationsType.OptionsColumn.ReadOnly = true;
            this.colSpecificationsType.Visible = true;
            this.colSpecificationsType.VisibleIndex = 0;
            this.colSpecificationsType.Width = 260;
            // 
            // colItem
            // 
            this.colItem.Caption = "colItem";
            this.colItem.FieldName = "Value";
            this.colItem.MinWidth = 22;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 1;
            this.colItem.Width = 320;
            // 
            // colItemIndex
            // 
            this.colItemIndex.Caption = "gridColumn1";
            this.colItemIndex.FieldName = "Index";
            this.colItemIndex.MinWidth = 22;
            this.colItemIndex.Name = "colItemIndex";
            this.colItemIndex.OptionsColumn.AllowEdit = false;
            this.colItemIndex.OptionsColumn.ReadOnly = true;
            this.colItemIndex.Width = 85;
            // 
            // colchIndex
            // 
            this.colchIndex.Caption = "gridColumn1";
            this.colchIndex.FieldName = "channelIndex";
            this.colchIndex.MinWidth = 26;
            this.colchIndex.Name = "colchIndex";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(582, 363);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ModuleProductInfoGrid;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(582, 363);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // RTD_Plus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RTD_Plus";
            this.Size = new System.Drawing.Size(582, 363);
            this.Load += new System.EventHandler(this.GXSeries_RT_Plus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colchIndex;
    }
}
