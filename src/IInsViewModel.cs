/*
 * Defines a read-only row model in which every member is a getter, so an implementation supplies
 * each value and this interface fixes only types and attribute metadata. Attributes give a value a
 * header, width, font, color, number format or progress-bar range for the tree grid, and InsDetail
 * attaches a label for an instruction detail display. Several values come as a raw code marked
 * TreeBrowsable(false) next to a readable form that carries the header. Quantities, prices and
 * balances are doubles shaped only by .NET numeric format strings, so rounding happens at display,
 * not in the stored value.
 */
using System.ComponentModel;
using BRITEREX.BizControlWF.GridControls;
using BRITEREX.Common;
using BRITEREX.EquityCommon;
using BRITEREX.Menu.Ins.Common;
using BRITEREX.ThemeWF.Skin;
using ColorSetEnum = BRITEREX.ThemeWF.Skin.OSkinManager.ColorSetEnum;


namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// （信用）打包指令
    /// </summary>
    public interface IInsViewModel : ITreeModelForEquity
    {
        /// <summary>
        /// PrimaryKey and ParentKey are the only members with no attributes at all, so nothing here
        /// gives them a header, width or detail label.
        /// </summary>
        string PrimaryKey
        {
            get;
        }

        string ParentKey
        {
            get;
        }

        /// <summary>
        /// InsDetail appears on every member from here through CancelDateTime except IsNewIns,
        /// IsNewInsText, InsStatus and EntrustStatus.
        /// </summary>
        [TreeColumnWidth(80)]
        [TreeColumnFont(true)]
        [DisplayName("指令序号")]
        [InsDetail(true, "指令序号")]
        int InsId
        {
            get;
        }

        [TreeColumnColor(ColorSetEnum.F_Important_Row)]
        [DisplayName("证券名称")]
        [TreeColumnWidth(80)]
        [InsDetail(true, "证券名称")]
        string StockName
        {
            get;
        }

        /// <summary>
        /// Dates and times are exposed as strings, so an implementation hands them over already
        /// formatted; these are marked TreeBrowsable(false) yet still carry InsDetail.
        /// </summary>
        [TreeBrowsable(false)]
        [DisplayName("开始日期")]
        [InsDetail(true, "开始日期")]
        string InsBeginDate
        {
            get;
        }

        [TreeBrowsable(false)]
        [DisplayName("分发类型")]
        [InsDetail(true, "分发类型")]
        string DistributeStatus
        {
            get;
        }

        [TreeColumnWidth(100)]
        [DisplayName("执行人")]
        [InsDetail(true, "执行人")]
        string TradeOperator
        {
            get;
        }

        /// <summary>
        /// InsPriority is the only member whose InsDetail takes an integer third argument, and its
        /// cell uses TreeCellCustomImage rather than a number format.
        /// </summary>
        [TreeColumnWidth(80)]
        [TreeColumnShowPriorityColumn]
        [TreeCellCustomImage]
        [DisplayName("优先级")]
        [InsDetail("优先级", true, 310019)]
        int InsPriority
        {
            get;
        }

        /// <summary>
        /// IsNewIns and IsNewInsText share the header 新; the bool is marked TreeBrowsable(false)
        /// while the string carries TreeCellCustomImage, so an implementation has to keep the flag
        /// and its text in agreement.
        /// </summary>
        [TreeBrowsable(false)]
        [DisplayName("新")]
        bool IsNewIns
        {
            get;
        }

        [TreeCellCustomImage]
        [DisplayName("新")]
        string IsNewInsText
        {
            get;
        }

        /// <summary>
        /// Raw char status with no header or InsDetail; those sit on InsStatusName below.
        /// </summary>
        [TreeBrowsable(false)]
        char InsStatus
        {
            get;
        }

        [TreeColumnWidth(80)]
        [DisplayName("指令状态")]
        [InsDetail(true, "指令状态")]
        string InsStatusName
        {
            get;
        }

        /// <summary>
        /// N0 prints group separators and no decimals, so a stored 1500.6 shows as 1,501 (separator
        /// depends on culture); the InsDetail overload repeats the same format string, so change
        /// both together to keep the two displays alike.
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("指令数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        [InsDetail("指令数量", "{0:N0}", true, true)]
        double InsAmount
        {
            get;
        }

        [TreeBrowsable(false)]
        [DisplayName("结束日期")]
        [InsDetail(true, "结束日期")]
        string InsEndDate
        {
            get;
        }

        [TreeColumnWidth(100)]
        [DisplayName("分发人")]
        [InsDetail(true, "分发人")]
        string DistributeOperator
        {
            get;
        }

        [TreeBrowsable(false)]
        [DisplayName("成交状态")]
        [InsDetail(true, "成交状态")]
        string DealStatus
        {
            get;
        }

        [TreeColumnWidth(100)]
        [DisplayName("产品")]
        [InsDetail(true, "产品")]
        string FundName
        {
            get;
        }

        /// <summary>
        /// {0:N3} keeps three decimals, e.g. 10.2 shows as 10.200 and 10.2346 as 10.235;
        /// DealAvgPrice uses the same format.
        /// </summary>
        [TreeColumnWidth(80)]
        [DisplayName("指令价格")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N3}")]
        [TreeColumnColor(ColorSetEnum.Blue)]
        [InsDetail("指令价格", "{0:N3}", true, true)]
        double InsPrice
        {
            get;
        }

        [TreeBrowsable(false)]
        [DisplayName("指令备注")]
        [InsDetail(true, "指令备注")]
        string Remark
        {
            get;
        }

        [TreeBrowsable(false)]
        [DisplayName("分发时间")]
        [InsDetail(true, "分发时间")]
        string DistributeTime
        {
            get;
        }

        /// <summary>
        /// DealAmount and UnDealAmount are separate getters, and nothing here ties their sum to
        /// InsAmount, so any such relation is up to the implementation.
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("累计成交数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        [InsDetail("累计成交数量", "{0:N0}", true, true)]
        double DealAmount
        {
            get;
        }

        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("未成交数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        [InsDetail("未成交数量", "{0:N0}", true, true)]
        double UnDealAmount
        {
            get;
        }

        /// <summary>
        /// AssetName and CombiName take opposite flags, false versus true on
        /// TreeColumnShowSupportComboFloor and InsDetail(true, ..., false) versus InsDetail(false,
        /// ..., true), so the two are configured as mirror images.
        /// </summary>
        [TreeColumnWidth(150)]
        [TreeColumnShowSupportComboFloor(false)]
        [DisplayName("单元")]
        [InsDetail(true, "单元", false)]
        string AssetName
        {
            get;
        }

        [TreeColumnWidth(150)]
        [TreeColumnShowSupportComboFloor(true)]
        [DisplayName("组合")]
        [InsDetail(false, "组合", true)]
        string CombiName
        {
            get;
        }

        /// <summary>
        /// {0:N2} gives two decimals, e.g. 1234567.891 shows as 1,234,567.89 with comma grouping;
        /// the entrust and deal balance columns further down use the same format and color.
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("指令金额")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]
        [TreeColumnColor(ColorSetEnum.F_Important_Balance)]
        [InsDetail("指令金额", "{0:N2}", true, true)]
        double InsBalance
        {
            get;
        }

        [TreeColumnWidth(100)]
        [DisplayName("撤销状态")]
        [InsDetail(true, "撤销人")]
        string CancelOperator
        {
            get;
        }

        /// <summary>
        /// EntrustStatus and EntrustStatusName share the header 委托执行状态, but only the string has
        /// TreeBrowsable(true) and InsDetail, and only the int sets a width.
        /// </summary>
        [TreeBrowsable(false)]
        [TreeColumnWidth(150)]
        [DisplayName("委托执行状态")]
        int EntrustStatus
        {
            get;
        }

        [TreeBrowsable(true)]
        [DisplayName("委托执行状态")]
        [InsDetail(true, "委托执行状态")]
        string EntrustStatusName
        {
            get;
        }

        [TreeColumnWidth(80)]
        [TreeColumnFont(true)]
        [DisplayName("成交均价")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N3}")]
        [TreeColumnColor(ColorSetEnum.DarkBlue)]
        [InsDetail("成交均价", "{0:N3}", true, true)]
        double DealAvgPrice
        {
            get;
        }

        [TreeColumnWidth(80)]
        [DisplayName("交易市场")]
        [InsDetail(true, "交易市场")]
        string Market
        {
            get;
        }

        [TreeColumnWidth(100)]
        [DisplayName("下达人")]
        [InsDetail(true, "下达人")]
        string DirectOperator
        {
            get;
        }

        [TreeBrowsable(false)]
        [DisplayName("撤销时间")]
        [InsDetail(true, "撤销时间")]
        string CancelDateTime
        {
            get;
        }

        /// <summary>
        /// From here to the end no member carries InsDetail, so these values have tree metadata
        /// only.
        /// </summary>
        [TreeColumnWidth(80)]
        [TreeColumnColor(ColorSetEnum.F_CashName)]
        [DisplayName("证券代码")]
        string ReportCode
        {
            get;
        }

        /// <summary>
        /// TreeEntrustDirectionCellColor names the Direction property by the string "Direction",
        /// which the compiler does not check, so renaming Direction means editing this argument
        /// too.
        /// </summary>
        [TreeColumnWidth(80)]
        [TreeEntrustDirectionCellColor("Direction")]
        [DisplayName("委托方向")]
        string EntrustDirection
        {
            get;
        }

        /// <summary>
        /// Int companion of EntrustDirection, with no header of its own.
        /// </summary>
        [TreeBrowsable(false)]
        int Direction
        {
            get;
        }

        /// <summary>
        /// 当日委托数量
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("当日委托数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        double TodayEntrustAmount
        {
            // The today and cumulative entrust and deal figures below are independent getters; the
            // interface does not compute one from another.
            get;
        }

        /// <summary>
        /// 累计委托数量
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("累计委托数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        double EntrustAmount
        {
            get;
        }

        /// <summary>
        /// 未委托数量
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("未委托数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        double UnEntrustAmount
        {
            // Like UnDealAmount, this remainder is supplied directly rather than derived here:
            // with 10,000 ordered and 6,000 entrusted, the implementation itself must report
            // 4,000.
            get;
        }

        /// <summary>
        /// 当日委托金额
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("当日委托金额")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]
        [TreeColumnColor(ColorSetEnum.F_Important_Balance)]
        double TodayEntrustBalance
        {
            get;
        }

        /// <summary>
        /// 累计委托金额
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("累计委托金额")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]
        [TreeColumnColor(ColorSetEnum.F_Important_Balance)]
        double EntrustBalance
        {
            get;
        }

        /// <summary>
        /// 当日成交数量
        /// </summary>
        [TreeColumnWidth(120)]
        [TreeColumnFont(true)]
        [DisplayName("当日成交数量")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]
        [TreeColumnColor(ColorSetEnum.Red)]
        double TodayDealAmount
        {
            // Its width of 120 is the only column set to that value.
            get;
        }

        /// <summary>
        /// 当日成交金额
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("当日成交金额")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]
        [TreeColumnColor(ColorSetEnum.F_Important_Balance)]
        double TodayDealBalance
        {
            get;
        }

        /// <summary>
        /// 累计成交金额
        /// </summary>
        [TreeColumnWidth(100)]
        [TreeColumnFont(true)]
        [DisplayName("累计成交金额")]
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]
        [TreeColumnColor(ColorSetEnum.F_Important_Balance)]
        double DealBalance
        {
            get;
        }

        /// <summary>
        /// 成交进度
        /// </summary>
        [TreeColumnWidth(85)]
        [TreeColumnFont(true)]
        [TreeColumnProgressBar(true, 0, 100)]
        [DisplayName("成交进度")]
        int DealRatio
        {
            // DealRatio and EntrustRatio are ints whose progress-bar bounds are 0 and 100, so a
            // ratio is a whole percent, e.g. 2,500 dealt of 10,000 is 25, not 0.25.
            get;
        }

        /// <summary>
        /// 委托进度
        /// </summary>
        [TreeColumnWidth(85)]
        [TreeColumnFont(true)]
        [TreeColumnProgressBar(true, 0, 100)]
        [DisplayName("委托进度")]
        int EntrustRatio
        {
            get;
        }

        /// <summary>
        /// 板块类型
        /// </summary>
        [TreeColumnWidth(80)]
        [DisplayName("板块类型")]
        string BoardBlockType
        {
            // Carries only a width and a header, with no format, color or InsDetail.
            get;
        }
    }
}
