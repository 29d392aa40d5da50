/*
 * Builds a result-grid row from an IInsViewModel by copying its instruction, fund, security and
 * amount values in the constructor. KeyId and ParentId come from the entity's PrimaryKey and
 * ParentKey, and IsGroupRow uses ParentId to tell group rows from child rows. The constructor does
 * not fill the error fields, so they must be set afterwards. Result and SuccStatus are computed
 * from ErrorNo on each read. The attributes on each property set the grid column's visibility,
 * width, font, colour and number format.
 */
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Common;
using BRITEREX.EquityCommon;
using BRITEREX.ThemeWF.Skin;
using System.ComponentModel;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// 独立委托窗实体，添加字段，用于在列表中展示一些值，但在远端展示没意义。
    /// </summary>
    public class InsCancelOut : ITreeResultModel
    {
        /// <summary>
        /// Copies values from the entity, with some renamed on the way: InsPrice goes into
        /// InsLimitPrice, PrimaryKey into KeyId and ParentKey into ParentId. StockNameText,
        /// InsPriceText, ErrorNo and ErrorInfo are not assigned here, so they keep their defaults
        /// of null or 0.
        /// </summary>
        public InsCancelOut(IInsViewModel entity)
        {
            this.AssetName =  entity.AssetName;
            this.CombiName = entity.CombiName;
            this.Direction = entity.Direction;
            this.EntrustDirection = entity.EntrustDirection;
            this.FundName = entity.FundName;
            this.InsAmount = entity.InsAmount;
            this.InsBalance = entity.InsBalance;
            this.InsId = entity.InsId;
            this.InsLimitPrice = entity.InsPrice;
            this.KeyId = entity.PrimaryKey;
            this.ParentId = entity.ParentKey;
            this.ReportCode = entity.ReportCode;
            this.StockName = entity.StockName;
            // InsId is stored a second time in InsIdValue, which is marked TreeBrowsable(false),
            // unlike the displayed InsId column.
            this.InsIdValue = entity.InsId;
        }

        /// <summary>
        /// 主键
        /// </summary>
        [TreeBrowsable(false)]
        public string KeyId { get; set; }

        /// <summary>
        /// 父键。
        /// </summary>
        [TreeBrowsable(false)]
        public string ParentId { get; set; }

        [TreeBrowsable(true)]
        [TreeColumnWidth(70, -1)]
        [TreeColumnFont(true)]
        [DisplayName("指令序号")]
        public int InsId { get; set; }

        [TreeBrowsable(false)]
        public int InsIdValue { get; set; }

        /// <summary>
        /// ErrorNo 0 gives "通过", and any other value, such as -1 or 5, gives "失败". Because ErrorNo
        /// defaults to 0, a newly constructed row reads "通过" until ErrorNo is set.
        /// </summary>
        [TreeBrowsable(true)]
        [TreeColumnWidth(70, -1)]
        [TreeCellCustomImage]
        [DisplayName("执行结果")]
        public string Result { get { return ErrorNo == 0 ? "通过" : "失败"; } }

        [TreeBrowsable(true)]
        [TreeColumnWidth(100, -1)]
        [DisplayName("产品名称")]
        public string FundName { get; set; }

        [TreeBrowsable(true)]
        [TreeColumnShowSupportComboFloor(false)]
        [TreeColumnWidth(130, -1)]
        [DisplayName("单元名称")]
        public string AssetName { get; set; }

        [TreeBrowsable(true)]
        [TreeColumnShowSupportComboFloor(true)]
        [TreeColumnWidth(130, -1)]
        [DisplayName("组合名称")]
        public string CombiName { get; set; }

        [TreeColumnColor(OSkinManager.ColorSetEnum.VarietyColor, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [TreeBrowsable(true)]
        [TreeColumnWidth(70, -1)]
        [DisplayName("证券代码")]
        public string ReportCode { get; set; }

        [TreeColumnColor(OSkinManager.ColorSetEnum.VarietyNameColor, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [TreeBrowsable(true)]
        [TreeColumnWidth(70, -1)]
        [DisplayName("证券名称")]
        public string StockName { get; set; }

        [TreeBrowsable(false)]
        public string StockNameText { get; set; }

        /// <summary>
        /// The string "Direction" matches the name of the Direction property below, which the
        /// constructor fills from entity.Direction.
        /// </summary>
        [TreeBrowsable(true)]
        [TreeColumnWidth(70, -1)]
        [TreeEntrustDirectionCellColor("Direction")]
        [DisplayName("委托方向")]
        public string EntrustDirection { get; set; }

        [TreeBrowsable(false)]
        public int Direction { get; set; }

        /// <summary>
        /// The "{0:N0}" format shows no decimals and adds group separators, so 12345.6 displays as
        /// 12,346.
        /// </summary>
        [TreeBrowsable(true)]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnWidth(90, -1)]
        [TreeColumnColor(OSkinManager.ColorSetEnum.NormalButtonBackColor, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [TreeColumnFont(true)]
        [DisplayName("指令数量")]
        public double InsAmount { get; set; }

        /// <summary>
        /// The "{0:N3}" format always shows three decimals, so 10.5 displays as 10.500.
        /// </summary>
        [TreeCellNumberDisplayFormat(BRITEREX.Common.NumberDisplayFormat.Custom, "{0:N3}")]
        [TreeColumnWidth(70, -1)]
        [TreeColumnColor(OSkinManager.ColorSetEnum.BlueText, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [TreeColumnFont(true)]
        [TreeBrowsable(true)]
        [DisplayName("指令价格")]
        public double InsLimitPrice { get; set; }

        [TreeBrowsable(false)]
        public string InsPriceText { get; set; }

        /// <summary>
        /// The "{0:N2}" format shows two decimals, so 1234.5 displays as 1,234.50.
        /// </summary>
        [TreeBrowsable(true)]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]
        [TreeColumnColor(OSkinManager.ColorSetEnum.GreenText, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [TreeColumnFont(true)]
        [TreeColumnWidth(90, -1)]
        [DisplayName("指令金额")]
        public double InsBalance { get; set; }

        /// <summary>
        /// ErrorNo is not set by the constructor, yet both Result and SuccStatus derive from it.
        /// </summary>
        [TreeBrowsable(false)]
        [TreeColumnFont(true)]
        [TreeColumnColor(OSkinManager.ColorSetEnum.SpecialColor, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [DisplayName("错误编号")]
        public int ErrorNo { get; set; }

        [TreeBrowsable(true)]
        [TreeColumnWidth(250, -1)]
        [TreeColumnColor(OSkinManager.ColorSetEnum.SpecialColor, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None, OSkinManager.ColorSetEnum.None)]
        [DisplayName("错误信息")]
        public string ErrorInfo { get; set; }

        [TreeBrowsable(false)]
        public SuccStatus SuccStatus
        {
            // Reads ErrorNo on every access, like Result, so the enum and the text always agree: 0
            // maps to True, and any other value maps to False.
            get
            {
                return this.ErrorNo == 0 ? SuccStatus.True : SuccStatus.False;
            }
        }

        /// <summary>
        /// 是否是分组行
        /// </summary>
        public bool IsGroupRow()
        {
            // Only an exact empty string counts as a group row. A null ParentId, as when the
            // entity's ParentKey is null, returns false.
            return this.ParentId == "";
        }
    }
}
