/*
 * Describes one row of the trader grid: each property is a column, and its attributes tell the
 * grid control how to show it (caption, width, visibility, font, colour and number format). The
 * presenter and service read OperatorNo, OperatorName and TradeFlag from these rows when adding,
 * deleting or updating traders, so those three carry request data as well as display data.
 */
namespace O.Menu.Ins.Trader
{
    using O.BizControl;
    using O.BizControl.GridControls;
    using O.Common.Public;
    using O.Common.Skin;
    using System.ComponentModel;

    public class TraderInfo
    {
        /// <summary>
        /// The bool columns marked CellCustomImage (this one, IsTrader and TradeFlag) have no
        /// width-free text form; the grid draws them through its custom-image cell rather than as
        /// plain text.
        /// </summary>
        [DisplayName("交易员在线状态")]
        [ColumnWidth(99, -1, -1, true), ColumnVisible(true), CellCustomImage, Browsable(true)]
        public bool OnLineFlag { get; set; }

        /// <summary>
        /// Browsable(false) keeps the number out of the grid, but it is the key: TraderService
        /// sends it as TradeOperator and matches returned rows back to inputs by it.
        /// </summary>
        [Browsable(false), DisplayName("用户序号")]
        public int OperatorNo { get; set; }

        [ColumnVisible(true), DisplayName("用户编号"), ColumnFont(true), Browsable(true), ColumnWidth(112, -1, -1, true)]
        public string OperatorCode { get; set; }

        [ColumnColor(OSkinManager.ColorSetEnum.RedForeColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor), ColumnFont(true), ColumnWidth(80, -1, -1, true), ColumnVisible(true), CellMoneyDisplayStyle(MoneyShowStyle.Normal, 0), Browsable(true), DisplayName("已分配条数")]
        public int InsCount { get; set; }

        /// <summary>
        /// The "{0:P2}" format shows the stored fraction as a percentage with two decimals under
        /// banker's rounding, so 0.12345 displays as 12.34% and 0.12355 as 12.36%.
        /// </summary>
        [CellNumberDisplayFormat(NumberDisplayFormat.Number, "{0:P2}", RoundMode.Banker), ColumnWidth(85, -1, -1, true), ColumnVisible(true), DisplayName("已分配条数%"), Browsable(true), ColumnFont(true)]
        public double InsCountRate { get; set; }

        [CellMoneyDisplayStyle(MoneyShowStyle.Normal, 0), Browsable(true), ColumnColor(OSkinManager.ColorSetEnum.RedForeColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor), ColumnFont(true), DisplayName("已分配数量"), ColumnVisible(true), ColumnWidth(80, -1, -1, true)]
        public double InsAmount { get; set; }

        [ColumnWidth(85, -1, -1, true), DisplayName("已分配数量%"), Browsable(true), ColumnVisible(true), CellNumberDisplayFormat(NumberDisplayFormat.Number, "{0:P2}", RoundMode.Banker), ColumnFont(true)]
        public double InsAmountRate { get; set; }


        /// <summary>
        /// Unlike the count and quantity columns, the amount uses "{0:N2}", giving grouped digits
        /// and two decimals, e.g. 1234567.891 shows as 1,234,567.89.
        /// </summary>
        [ColumnVisible(true), CellNumberDisplayFormat(NumberDisplayFormat.Number, "{0:N2}", RoundMode.Banker), ColumnFont(true), ColumnColor(OSkinManager.ColorSetEnum.BlueForeColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor), ColumnWidth(80, -1, -1, true), DisplayName("已分配金额"), Browsable(true)]
        public double InsBalance { get; set; }

        [Browsable(true), ColumnWidth(85, -1, -1, true), ColumnFont(true), CellNumberDisplayFormat(NumberDisplayFormat.Number, "{0:P2}", RoundMode.Banker), ColumnColor(OSkinManager.ColorSetEnum.BlueForeColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor, OSkinManager.ColorSetEnum.NoneColor), DisplayName("已分配金额%"), ColumnVisible(true)]
        public double InsBalanceRate { get; set; }

        [Browsable(true), ColumnWidth(140, -1, -1, true), DisplayName("用户名称"), ColumnVisible(true)]
        public string OperatorName { get; set; }

        [DisplayName("交易员标识"), Browsable(true), ColumnVisible(true), CellCustomImage]
        public bool IsTrader { get; set; }

        /// <summary>
        /// UpdateTrader sends this flag as '1' when true and '0' when false, and the presenter
        /// writes it into the operator cache after the call.
        /// </summary>
        [CellCustomImage, DisplayName("是否参与当天交易"), ColumnVisible(true), Browsable(true), ColumnWidth(108, -1, -1, true)]
        public bool TradeFlag { get; set; }
    }
}
