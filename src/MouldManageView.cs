/*
 * Hosts one PackageMouldPanel that fills the control, and sets that panel's stock type limit,
 * market limit, refresh interval and grid view names when the control loads at run time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BRITEREX.Common;
using BRITEREX.EquityCommon;
using BRITEREX.BaseControlWF;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    [ToolboxItem(true)]
    public partial class MouldManageView : OUserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MouldManageView()
        {
            InitializeComponent();
        }

        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer the method stops here, so the panel keeps its designer defaults and
            // ComboComm is never called.
            if (FormHelper.IsDesignMode())
                return;

            packageMouldPanel.StockTypeLimit = ComboComm.GetStockTypes();
            packageMouldPanel.MarketLimit = "701030";
            packageMouldPanel.AllowPGPZ = false;
            packageMouldPanel.RefreshInterval = 2000;
            packageMouldPanel.ModelGridViewName = "UC_MouldManageView_packageMouldPanel_grdModel";
            packageMouldPanel.DetailGridViewName = "UC_MouldManageView_packageMouldPanel_grdDetail";


        }

        #region protected
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The InitializeComponent shown never assigns components, so this branch is skipped
            // and only base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
