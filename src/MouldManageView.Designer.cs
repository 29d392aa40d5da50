namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    partial class MouldManageView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.packageMouldPanel = new BRITEREX.BizControl.Rzrq.PackageMouldPanel();
            this.SuspendLayout();
            // 
            // packageMouldPanel
            // 
            this.packageMouldPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.packageMouldPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.packageMouldPanel.Location = new System.Drawing.Point(0, 0);
            this.packageMouldPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.packageMouldPanel.Name = "packageMouldPanel";
            this.packageMouldPanel.Size = new System.Drawing.Size(1300, 650);
            this.packageMouldPanel.TabIndex = 0;
            // 
            // MouldManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.packageMouldPanel);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MouldManageView";
            this.Size = new System.Drawing.Size(1300, 650);
            this.ResumeLayout(false);
        }

        private BRITEREX.BizControl.Rzrq.PackageMouldPanel packageMouldPanel;
    }
}
