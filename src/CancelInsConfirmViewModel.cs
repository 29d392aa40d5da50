/*
 * Builds one row of a cancel-confirmation tree grid from an instruction view model. The
 * constructor copies the entity's values once, and the status text comes from a client-cache
 * dictionary lookup. Attributes on each property decide whether the grid shows it, and set its
 * width, font, colour and number format. The confirmation result lives in one field that both
 * ConfirmResult and the derived ConfirmStr column read. KeyId and ParentId link rows into the
 * tree, and a parent key of "0" marks a group row.
 */
using System.Collections.Generic;
using BRITEREX.BizControlWF.GridControls;

using System.ComponentModel;
using BRITEREX.EquityCommon;
using BRITEREX.ThemeWF.Skin;
using BRITEREX.Common;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// Declares no members, so an instance carries no data.
    /// </summary>
    public class TreeListRefreshedEventArgs
    {

    }
    /// <summary>
    /// Holds both ends of a focus move, so a handler can compare the row that lost focus with the
    /// row that gained it.
    /// </summary>
    public class InsFocusedNodeChangedEventArgs
    {
        /// <summary>
        /// 旧的焦点节点
        /// </summary>
        public IInsViewModel OldNodeData { get; set; }
        /// <summary>
        /// 新的焦点节点
        /// </summary>
        public IInsViewModel FocusedNodeData { get; set; }
    }

    /// <summary>
    /// Each instance is one node of the confirmation tree, a group row or a child row depending on
    /// ParentId.
    /// </summary>
    public class InsCancelConfirmViewModel : ITreeConfirmModel
    {
        #region //IData参数
        /// <summary>
        /// Status codes '4' to '8' kept as chars, the same type as InsStatusValue, so they compare
        /// directly without conversion.
        /// </summary>
        [Browsable(false)]
        public static char[] CanNotCancel = { '4', 
                                              '5', 
                                              '6',
                                              '7',
                                              '8' 
                                            
                                            };
        #endregion

        #region //UI属性
        /// <summary>
        /// The entity is dereferenced at once, so it must not be null. Values are copied, so later
        /// changes to the entity do not reach this row.
        /// </summary>
        public InsCancelConfirmViewModel(IInsViewModel entity)
        {
            KeyId = entity.PrimaryKey;
            ParentId = entity.ParentKey;
            InsId = entity.InsId;
            Asset = entity.AssetName;
            Direct = entity.EntrustDirection;
            Fund = entity.FundName;
            InsBalance = entity.InsBalance;
            InsAmount = entity.InsAmount;
            InsPrice = entity.InsPrice;
            InsStatusValue = entity.InsStatus;
            // Looks up the raw status in dictionary 310004 by its string form, e.g. status '5'
            // uses key "5", and shows that entry's SubDicName. The raw char stays in
            // InsStatusValue.
            InsStatus = GlobalContext.GContext.Get<BRITEREX.Cache.IClientCacheReader>().Dictionary.GetPK(310004, entity.InsStatus.ToString(), false).SubDicName;
            Market = entity.Market;
            OperatorName = entity.TradeOperator;
            ReportCode = entity.ReportCode;
            Combi = entity.CombiName;
            StockName = entity.StockName;
            EntrustDirect = entity.Direction;
        }
        /// <summary>
        /// Hidden node key that child rows point to through their ParentId.
        /// </summary>
        [TreeBrowsable(false)]
        public string KeyId { get; set; }

        [TreeBrowsable(false)]
        public string ParentId { get; set; }

        [TreeColumnFont(true)]
        [TreeColumnWidth(70, -1)]
        [TreeBrowsable(true)]
        [DisplayName("指令序号")]
        public int InsId { get; set; }


        /// <summary>
        /// Read-only text column derived from ConfirmResult.
        /// </summary>
        [DisplayName("提示")]
        [TreeColumnWidth(70, -1)]
        [TreeBrowsable(true)]
        public string ConfirmStr
        {
            get
            {
                // Only NotConfirm and IsConfirm show their enum name; every other result shows an
                // empty cell.
                if (localConfirmResult == ConfirmType.NotConfirm || localConfirmResult == ConfirmType.IsConfirm)
                    return localConfirmResult.ToString();
                else return string.Empty;
            }
            // Assignments are discarded, so edits in the grid cannot change the confirmation
            // state.
            set
            {

            }
        }
        /// <summary>
        /// Backing store shared by ConfirmResult and ConfirmStr, so setting ConfirmResult also
        /// changes the text the tip column shows.
        /// </summary>
        ConfirmType localConfirmResult;
        [TreeBrowsable(false)]

        public ConfirmType ConfirmResult
        {
            get
            {
                return localConfirmResult;
            }
            set
            {
                localConfirmResult = value;
            }
        }


        /// <summary>
        /// 产品名称
        /// </summary>
        [TreeColumnWidth(80, -1)]
        [DisplayName("产品名称")]
        [TreeBrowsable(true)]
        public string Fund { get; set; }


        /// <summary>
        /// 单元名称
        /// </summary>
        [TreeColumnShowSupportComboFloor(false)]
        [TreeColumnWidth(80, -1)]
        [TreeBrowsable(true)]
        [DisplayName("单元名称")]
        public string Asset { get; set; }

        [TreeColumnShowSupportComboFloor(true)]
        [TreeColumnWidth(80, -1)]
        [TreeBrowsable(true)]
        [DisplayName("组合名称")]
        public string Combi { get; set; }

        [TreeColumnWidth(70, -1)]
        [TreeBrowsable(true)]
        [DisplayName("执行人")]
        public string OperatorName { get; set; }


        /// <summary>
        /// Raw status char kept alongside the display text in InsStatus.
        /// </summary>
        [TreeBrowsable(false)]
        public char InsStatusValue { get; set; }


        [DisplayName("指令状态")]
        [TreeColumnWidth(70, -1)]
        [TreeBrowsable(true)]
        [TreeCellCustomImage()]
        public string InsStatus { get; set; }

        [TreeColumnColor(OSkinManager.ColorSetEnum.TreeTradeGridInsCountry)]
        [TreeColumnWidth(70, -1)]
        [DisplayName("证券代码")]
        [TreeBrowsable(true)]
        public string ReportCode { get; set; }


        [TreeColumnColor(OSkinManager.ColorSetEnum.TreeTradeGridInsName)]
        [TreeColumnWidth(70, -1)]
        [DisplayName("证券名称")]
        [TreeBrowsable(true)]

        public string StockName { get; set; }

        [TreeBrowsable(false)]
        public string StockNameText { get; set; }

        [TreeColumnWidth(70, -1)]
        [TreeBrowsable(true)]
        [DisplayName("交易市场")]
        public string Market { get; set; }


        /// <summary>
        /// Display text of the direction. The attribute names EntrustDirect, the hidden numeric
        /// direction, as the value that picks the cell colour.
        /// </summary>
        [DisplayName("委托方向")]
        [TreeColumnWidth(70, -1)]
        [TreeBrowsable(true)]
        [TreeEntrustDirectionCellColor("EntrustDirect")]
        public string Direct { get; set; }

        [TreeBrowsable(false)]
        public int EntrustDirect { get; set; }


        /// <summary>
        /// Format N0 rounds to whole units with group separators, e.g. 12345.6 shows as "12,346"
        /// under a culture that uses commas.
        /// </summary>
        [DisplayName("指令数量")]
        [TreeColumnWidth(80, -1)]
        [TreeColumnFont(true)]

        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N0}")]

        [TreeColumnColor(OSkinManager.ColorSetEnum.TreeTradeGridInsNumber)]

        [TreeBrowsable(true)]
        public double InsAmount { get; set; }

        /// <summary>
        /// Format N3 keeps three decimals, e.g. 10.5 shows as "10.500".
        /// </summary>
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N3}")]

        [TreeColumnColor(OSkinManager.ColorSetEnum.TreeTradeGridInsPrice)]
        [DisplayName("指令价格")]
        [TreeColumnWidth(70, -1)]
        [TreeColumnFont(true)]

        [TreeBrowsable(true)]
        public double InsPrice { get; set; }

        [TreeBrowsable(false)]
        public string InsPriceText { get; set; }

        /// <summary>
        /// Format N2 keeps two decimals, e.g. 1234.567 shows as "1,234.57".
        /// </summary>
        [TreeCellNumberDisplayFormat(NumberDisplayFormat.Custom, "{0:N2}")]

        [TreeColumnColor(OSkinManager.ColorSetEnum.TreeTradeGridInsBalance)]
            
        [TreeColumnFont(true)]
        [DisplayName("指令金额")]
        [TreeColumnWidth(80, -1)]
        [TreeBrowsable(true)]
        public double InsBalance { get; set; }


        /// <summary>
        /// The constructor does not set this column.
        /// </summary>
        [DisplayName("提示信息")]
        [TreeColumnWidth(150, -1)]
        [TreeBrowsable(true)]
        public string TipStr { get; set; }
        #endregion

 

        /// <summary>
        /// Plain string equality with "0", so a null or empty ParentId counts as a child row.
        /// </summary>
        public bool IsGroupRow()
        {
            return this.ParentId == "0";
        }


    }
}
