using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    partial class Analog_Plus
    {
        /// <summary>
        /// Initialize Field。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        private LayoutControlItem layoutControlItem1;
        public GridView ModuleProductInfoGridView;
        private GridColumn colchIndex;

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        /// <param name="disposing">如果應釋放托管資源，為 true；否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 組件設計器產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new LayoutControl();
            ModuleProductInfoGrid = new DevExpress.XtraGrid.GridControl();
            ModuleProductInfoGridView = new GridView();
            colID = new GridColumn();
            colSpecificationsType = new GridColumn();
            colItem = new GridColumn();
            colItemIndex = new GridColumn();
            colchIndex = new GridColumn();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(ModuleProductInfoGrid);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(582, 363);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            ModuleProductInfoGrid.Location = new System.Drawing.Point(0, 0);
            ModuleProductInfoGrid.MainView = ModuleProductInfoGridView;
            ModuleProductInfoGrid.Margin = new System.Windows.Forms.Padding(0);
            ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            ModuleProductInfoGrid.Size = new System.Drawing.Size(582, 363);
            ModuleProductInfoGrid.TabIndex = 12;
            ModuleProductInfoGrid.ViewCollection.AddRange(new BaseView[] { ModuleProductInfoGridView });
            // 
            // ModuleProductInfoGridView
            // 
            ModuleProductInfoGridView.Columns.AddRange(new GridColumn[] { colID, colSpecificationsType, colItem, colItemIndex, colchIndex });
            ModuleProductInfoGridView.DetailHeight = 391;
            ModuleProductInfoGridView.GridControl = ModuleProductInfoGrid;
            ModuleProductInfoGridView.GroupCount = 1;
            ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            ModuleProductInfoGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colID, DevExpress.Data.ColumnSortOrder.Ascending) });
            // 
            // colID
            // 
            colID.Caption = "ID";
            colID.FieldName = "Group";
            colID.MinWidth = 22;
            colID.Name = "colID";
            colID.OptionsColumn.AllowEdit = false;
            colID.OptionsColumn.ReadOnly = true;
            colID.Width = 84;
            // 
            // colSpecificationsType
            // 
            colSpecificationsType.Caption = "SpecificationsType";
            colSpecificationsType.FieldName = "Item";
            colSpecificationsType.MinWidth = 22;
            colSpecificationsType.Name = "colSpecificationsType";
            colSpecificationsType.OptionsColumn.AllowEdit = false;
            colSpecificationsType.OptionsColumn.ReadOnly = true;
            colSpecificationsType.Visible = true;
            colSpecificationsType.VisibleIndex = 0;
            colSpecificationsType.Width = 260;
            // 
            // colItem
            // 
            colItem.Caption = "colItem";
            colItem.FieldName = "Value";
            colItem.MinWidth = 22;
            colItem.Name = "colItem";
            colItem.Visible = true;
            colItem.VisibleIndex = 1;
            colItem.Width = 320;
            // 
            // colItemIndex
            // 
            colItemIndex.Caption = "gridColumn1";
            colItemIndex.FieldName = "Index";
            colItemIndex.MinWidth = 22;
            colItemIndex.Name = "colItemIndex";
            colItemIndex.OptionsColumn.AllowEdit = false;
            colItemIndex.OptionsColumn.ReadOnly = true;
            colItemIndex.Width = 85;
            // 
            // colchIndex
            // 
            colchIndex.Caption = "gridColumn1";
            colchIndex.FieldName = "channelIndex";
            colchIndex.MinWidth = 25;
            colchIndex.Name = "colchIndex";
            colchIndex.Width = 94;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new System.Drawing.Size(582, 363);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = ModuleProductInfoGrid;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(582, 363);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // Analog_Plus
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "Analog_Plus";
            Size = new System.Drawing.Size(582, 363);
            Load += GXSeries_Analog_Plus_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)ModuleProductInfoGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
