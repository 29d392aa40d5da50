namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    partial class InsManageView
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

        private BRITEREX.BaseControlWF.OSeparateLabel separateLabel1;
        private BRITEREX.BaseControlWF.OTabControl tpgShow;
        private System.Windows.Forms.TabPage tpgDetail;
        private System.Windows.Forms.TabPage tpgEntrust;
        private System.Windows.Forms.TabPage tpgCon;
        private System.Windows.Forms.TabPage tpgRisk;
        private System.Windows.Forms.TabPage tpgApprove;
        private System.Windows.Forms.TabPage tpgOperation;
        private BRITEREX.Menu.Ins.Common.InsRiskGrid gcRiskPackageIns;
        private BRITEREX.Menu.Ins.Common.InsApproveFlowGrid gcApprovePackageIns;
        private BRITEREX.Menu.Ins.Common.InsOperationLogGrid gcOperationPackage;
        private BRITEREX.BaseControlWF.OFlatButtonH28 btnCancel;
        private PackageInsQueryPanel insPanel;
        private InsEntrustGrid gcEntrustPackageIns;
        private InsDealGrid gcDealPackageIns;
        private BRITEREX.Menu.Ins.Common.InsDetailPanel insInfoTable;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.separateLabel1 = new BRITEREX.BaseControlWF.OSeparateLabel();
            this.tpgShow = new BRITEREX.BaseControlWF.OTabControl();
            this.tpgDetail = new System.Windows.Forms.TabPage();
            this.insInfoTable = new BRITEREX.Menu.Ins.Common.InsDetailPanel();
            this.tpgEntrust = new System.Windows.Forms.TabPage();
            this.gcEntrustPackageIns = new InsEntrustGrid();
            this.tpgCon = new System.Windows.Forms.TabPage();
            this.gcDealPackageIns = new InsDealGrid();
            this.tpgRisk = new System.Windows.Forms.TabPage();
            this.gcRiskPackageIns = new BRITEREX.Menu.Ins.Common.InsRiskGrid();
            this.tpgApprove = new System.Windows.Forms.TabPage();
            this.gcApprovePackageIns = new BRITEREX.Menu.Ins.Common.InsApproveFlowGrid();
            this.tpgOperation = new System.Windows.Forms.TabPage();
            this.gcOperationPackage = new BRITEREX.Menu.Ins.Common.InsOperationLogGrid();
            this.btnCancel = new BRITEREX.BaseControlWF.OFlatButtonH28();
            this.insPanel = new BRITEREX.Menu.Ins.RzrqPackageIns.PackageInsQueryPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tpgShow)).BeginInit();
            this.tpgShow.SuspendLayout();
            this.tpgDetail.SuspendLayout();
            this.tpgEntrust.SuspendLayout();
            this.tpgCon.SuspendLayout();
            this.tpgRisk.SuspendLayout();
            this.tpgApprove.SuspendLayout();
            this.tpgOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // separateLabel1
            // 
            this.separateLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.separateLabel1.Location = new System.Drawing.Point(0, 360);
            this.separateLabel1.Name = "separateLabel1";
            this.separateLabel1.SeparateLine3 = BRITEREX.BaseControlWF.OBorderColorStyle.古铜;
            this.separateLabel1.Size = new System.Drawing.Size(1366, 1);
            this.separateLabel1.TabIndex = 6;
            this.separateLabel1.UseBorderColorStyle = true;
            // 
            // tpgShow
            // 
            this.tpgShow.Controls.Add(this.tpgDetail);
            this.tpgShow.Controls.Add(this.tpgEntrust);
            this.tpgShow.Controls.Add(this.tpgCon);
            this.tpgShow.Controls.Add(this.tpgRisk);
            this.tpgShow.Controls.Add(this.tpgApprove);
            this.tpgShow.Controls.Add(this.tpgOperation);
            this.tpgShow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tpgShow.Location = new System.Drawing.Point(0, 361);
            this.tpgShow.MenuName2 = null;
            this.tpgShow.MenuName3 = null;
            this.tpgShow.Name = "tpgShow";
            this.tpgShow.SelectedIndex = 0;
            this.tpgShow.Size = new System.Drawing.Size(1366, 200);
            this.tpgShow.TabIndex = 7;
            // 
            // tpgDetail
            // 
            this.tpgDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpgDetail.Controls.Add(this.insInfoTable);
            this.tpgDetail.Location = new System.Drawing.Point(0, 27);
            this.tpgDetail.Name = "tpgDetail";
            this.tpgDetail.Size = new System.Drawing.Size(1366, 173);
            this.tpgDetail.TabIndex = 0;
            this.tpgDetail.Text = "详情";
            // 
            // insInfoTable
            // 
            this.insInfoTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insInfoTable.Font = new System.Drawing.Font("宋体", 9F);
            this.insInfoTable.ForeColor = System.Drawing.Color.Gainsboro;
            this.insInfoTable.IsParentRow = false;
            this.insInfoTable.Location = new System.Drawing.Point(0, 0);
            this.insInfoTable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.insInfoTable.Name = "insInfoTable";
            this.insInfoTable.Size = new System.Drawing.Size(1366, 173);
            this.insInfoTable.TabIndex = 1;
            // 
            // tpgEntrust
            // 
            this.tpgEntrust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpgEntrust.Controls.Add(this.gcEntrustPackageIns);
            this.tpgEntrust.Location = new System.Drawing.Point(0, 27);
            this.tpgEntrust.Name = "tpgEntrust";
            this.tpgEntrust.Size = new System.Drawing.Size(1366, 173);
            this.tpgEntrust.TabIndex = 2;
            this.tpgEntrust.Text = "当前委托";
            // 
            // gcEntrustPackageIns
            // 
            this.gcEntrustPackageIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcEntrustPackageIns.Font = new System.Drawing.Font("宋体", 9F);
            this.gcEntrustPackageIns.Location = new System.Drawing.Point(0, 0);
            this.gcEntrustPackageIns.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcEntrustPackageIns.Name = "gcEntrustPackageIns";
            this.gcEntrustPackageIns.Size = new System.Drawing.Size(1366, 173);
            this.gcEntrustPackageIns.TabIndex = 1;
            // 
            // tpgCon
            // 
            this.tpgCon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpgCon.Controls.Add(this.gcDealPackageIns);
            this.tpgCon.Location = new System.Drawing.Point(0, 27);
            this.tpgCon.Name = "tpgCon";
            this.tpgCon.Size = new System.Drawing.Size(1366, 173);
            this.tpgCon.TabIndex = 3;
            this.tpgCon.Text = "当前成交";
            // 
            // gcDealPackageIns
            // 
            this.gcDealPackageIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDealPackageIns.Font = new System.Drawing.Font("宋体", 9F);
            this.gcDealPackageIns.Location = new System.Drawing.Point(0, 0);
            this.gcDealPackageIns.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcDealPackageIns.Name = "gcDealPackageIns";
            this.gcDealPackageIns.Size = new System.Drawing.Size(1366, 173);
            this.gcDealPackageIns.TabIndex = 1;
            // 
            // tpgRisk
            // 
            this.tpgRisk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpgRisk.Controls.Add(this.gcRiskPackageIns);
            this.tpgRisk.Location = new System.Drawing.Point(0, 27);
            this.tpgRisk.Name = "tpgRisk";
            this.tpgRisk.Size = new System.Drawing.Size(1366, 173);
            this.tpgRisk.TabIndex = 4;
            this.tpgRisk.Text = "信息披露";
            // 
            // gcRiskPackageIns
            // 
            this.gcRiskPackageIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRiskPackageIns.Font = new System.Drawing.Font("宋体", 9F);
            this.gcRiskPackageIns.InsRiskType = BRITEREX.Menu.Ins.Common.InsBusinessCacheType.类型1;
            this.gcRiskPackageIns.Location = new System.Drawing.Point(0, 0);
            this.gcRiskPackageIns.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcRiskPackageIns.Name = "gcRiskPackageIns";
            this.gcRiskPackageIns.Size = new System.Drawing.Size(1366, 173);
            this.gcRiskPackageIns.TabIndex = 1;
            // 
            // tpgApprove
            // 
            this.tpgApprove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpgApprove.Controls.Add(this.gcApprovePackageIns);
            this.tpgApprove.Location = new System.Drawing.Point(0, 27);
            this.tpgApprove.Name = "tpgApprove";
            this.tpgApprove.Size = new System.Drawing.Size(1366, 173);
            this.tpgApprove.TabIndex = 5;
            this.tpgApprove.Text = "审批流程";
            // 
            // gcApprovePackageIns
            // 
            this.gcApprovePackageIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcApprovePackageIns.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gcApprovePackageIns.Location = new System.Drawing.Point(0, 0);
            this.gcApprovePackageIns.Name = "gcApprovePackageIns";
            this.gcApprovePackageIns.Size = new System.Drawing.Size(1366, 173);
            this.gcApprovePackageIns.TabIndex = 0;
            // 
            // tpgOperation
            // 
            this.tpgOperation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpgOperation.Controls.Add(this.gcOperationPackage);
            this.tpgOperation.Location = new System.Drawing.Point(0, 27);
            this.tpgOperation.Name = "tpgOperation";
            this.tpgOperation.Size = new System.Drawing.Size(1366, 173);
            this.tpgOperation.TabIndex = 6;
            this.tpgOperation.Text = "操作日志";
            // 
            // gcOperationPackage
            // 
            this.gcOperationPackage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOperationPackage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gcOperationPackage.InsOperationType = BRITEREX.Menu.Ins.Common.InsBusinessCacheType.类型1;
            this.gcOperationPackage.Location = new System.Drawing.Point(0, 0);
            this.gcOperationPackage.Name = "gcOperationPackage";
            this.gcOperationPackage.Size = new System.Drawing.Size(1366, 173);
            this.gcOperationPackage.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogName = null;
            this.btnCancel.EButtonType = BRITEREX.BaseControlWF.EButtonTypeH28.Close;
            this.btnCancel.Location = new System.Drawing.Point(16, 5);
            this.btnCancel.MenuName2 = null;
            this.btnCancel.MenuName3 = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            // 
            // insPanel
            // 
            this.insPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.insPanel.Location = new System.Drawing.Point(0, 0);
            this.insPanel.Name = "insPanel";
            this.insPanel.Size = new System.Drawing.Size(1366, 360);
            this.insPanel.TabIndex = 8;
            this.insPanel.TreeListName = "InsPackageTreeList";
            // 
            // InsManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.insPanel);
            this.Controls.Add(this.separateLabel1);
            this.Controls.Add(this.tpgShow);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InsManageView";
            this.Size = new System.Drawing.Size(1366, 561);
            ((System.ComponentModel.ISupportInitialize)(this.tpgShow)).EndInit();
            this.tpgShow.ResumeLayout(false);
            this.tpgDetail.ResumeLayout(false);
            this.tpgEntrust.ResumeLayout(false);
            this.tpgCon.ResumeLayout(false);
            this.tpgRisk.ResumeLayout(false);
            this.tpgApprove.ResumeLayout(false);
            this.tpgOperation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
