namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    partial class RzrqPackageInsView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.menu = new BRITEREX.BaseControlWF.ODevTabControl();
            this.tabPackageIns = new DevExpress.XtraTab.XtraTabPage();
            this.tabInsManage = new DevExpress.XtraTab.XtraTabPage();
            this.tabMouldManage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.menu)).BeginInit();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Cursor = System.Windows.Forms.Cursors.Default;
            this.menu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menu.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.SelectedTabPage = this.tabPackageIns;
            this.menu.Size = new System.Drawing.Size(1342, 562);
            this.menu.TabControlName = "RzrqPackageInsView";
            this.menu.TabIndex = 1;
            this.menu.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPackageIns,
            this.tabInsManage,
            this.tabMouldManage});
            this.menu.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.menu_SelectedPageChanged);
            // 
            // tabPackageIns
            // 
            this.tabPackageIns.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPackageIns.Name = "tabPackageIns";
            this.tabPackageIns.Size = new System.Drawing.Size(1342, 525);
            this.tabPackageIns.Text = "篮子指令";
            // 
            // tabInsManage
            // 
            this.tabInsManage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabInsManage.Name = "tabInsManage";
            this.tabInsManage.Size = new System.Drawing.Size(1342, 525);
            this.tabInsManage.Text = "指令管理";
            // 
            // tabMouldManage
            // 
            this.tabMouldManage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabMouldManage.Name = "tabMouldManage";
            this.tabMouldManage.Size = new System.Drawing.Size(1342, 525);
            this.tabMouldManage.Text = "模板维护";
            // 
            // RzrqPackageInsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menu);
            this.Name = "RzrqPackageInsView";
            this.Size = new System.Drawing.Size(1342, 562);
            ((System.ComponentModel.ISupportInitialize)(this.menu)).EndInit();
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private BRITEREX.BaseControlWF.ODevTabControl menu;
        private DevExpress.XtraTab.XtraTabPage tabPackageIns;
        private DevExpress.XtraTab.XtraTabPage tabInsManage;
        private DevExpress.XtraTab.XtraTabPage tabMouldManage;
    }
}
