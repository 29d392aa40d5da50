namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    partial class InsEntrustGrid
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gcInsEntrust = new BRITEREX.BizControlWF.GridControls.OGridControl();
            this.gvInsEntrust = new BRITEREX.BizControlWF.GridControls.OGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcInsEntrust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInsEntrust)).BeginInit();
            this.SuspendLayout();
            // 
            // gcInsEntrust
            // 
            this.gcInsEntrust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcInsEntrust.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcInsEntrust.IsDrawBottomLine = false;
            this.gcInsEntrust.Location = new System.Drawing.Point(0, 0);
            this.gcInsEntrust.MainView = this.gvInsEntrust;
            this.gcInsEntrust.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcInsEntrust.Name = "gcInsEntrust";
            this.gcInsEntrust.Size = new System.Drawing.Size(793, 246);
            this.gcInsEntrust.TabIndex = 0;
            this.gcInsEntrust.UseDisabledStatePainter = false;
            this.gcInsEntrust.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInsEntrust});
            this.gcInsEntrust.RefreshData += new System.EventHandler<System.EventArgs>(this.gcInsEntrust_RefreshData);
            // 
            // gvInsEntrust
            // 
            this.gvInsEntrust.GridControl = this.gcInsEntrust;
            this.gvInsEntrust.Name = "gvInsEntrust";
            this.gvInsEntrust.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvInsEntrust.RefreshDataAction = null;
            this.gvInsEntrust.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvInsEntrust_RowCellStyle);
            // 
            // InsEntrustGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColorStyle = BRITEREX.BaseControlWF.OUserControl.UserctrlBackColorEnums.CtrlDefBackColor;
            this.Controls.Add(this.gcInsEntrust);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InsEntrustGrid";
            this.Size = new System.Drawing.Size(793, 246);
            ((System.ComponentModel.ISupportInitialize)(this.gcInsEntrust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInsEntrust)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BRITEREX.BizControlWF.GridControls.OGridControl gcInsEntrust;
        private BRITEREX.BizControlWF.GridControls.OGridView gvInsEntrust;
    }
}
