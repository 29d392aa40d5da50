namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    partial class InsDealGrid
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
            this.gcInsCon = new BRITEREX.BizControlWF.GridControls.OGridControl();
            this.gvInsCon = new BRITEREX.BizControlWF.GridControls.OGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcInsCon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInsCon)).BeginInit();
            this.SuspendLayout();
            // 
            // gcInsCon
            // 
            this.gcInsCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcInsCon.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcInsCon.IsDrawBottomLine = false;
            this.gcInsCon.Location = new System.Drawing.Point(0, 0);
            this.gcInsCon.MainView = this.gvInsCon;
            this.gcInsCon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcInsCon.Name = "gcInsCon";
            this.gcInsCon.Size = new System.Drawing.Size(728, 212);
            this.gcInsCon.TabIndex = 0;
            this.gcInsCon.UseDisabledStatePainter = false;
            this.gcInsCon.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInsCon});
            this.gcInsCon.RefreshData += new System.EventHandler<System.EventArgs>(this.gcInsCon_RefreshData);
            // 
            // gvInsCon
            // 
            this.gvInsCon.GridControl = this.gcInsCon;
            this.gvInsCon.Name = "gvInsCon";
            this.gvInsCon.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvInsCon.RefreshDataAction = null;
            this.gvInsCon.ImageCellCustomImage += new System.EventHandler<BRITEREX.BizControlWF.GridControls.ImageCellCustomImageArgs>(this.gvInsCon_ImageCellCustomImage);
            // 
            // InsDealGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColorStyle = BRITEREX.BaseControlWF.OUserControl.UserctrlBackColorEnums.CtrlDefBackColor;
            this.Controls.Add(this.gcInsCon);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InsDealGrid";
            this.Size = new System.Drawing.Size(728, 212);
            ((System.ComponentModel.ISupportInitialize)(this.gcInsCon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInsCon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BRITEREX.BizControlWF.GridControls.OGridControl gcInsCon;
        private BRITEREX.BizControlWF.GridControls.OGridView gvInsCon;
    }
}
