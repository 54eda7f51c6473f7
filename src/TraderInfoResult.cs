/*
 * Holds the outcome of one add, delete or update request for a single operator, as built by
 * TraderService and shown by the view after TraderPresenter passes the list on. Result is derived
 * from ErrorNo, and Type records which operation produced the row.
 */
namespace O.Menu.Ins.Trader
{
    using System;
    using O.BizControl;
    using O.BizControl.GridControls;
    using O.EquityCommon;
    using System.ComponentModel;

    public class TraderInfoResult : IResultForm
    {

        [BarBrowsable(true)]
        [ColumnWidth(70, -1, -1, true)]
        [DisplayName("执行结果")]
        public string Result
        {
            // Only ErrorNo 0 gives the success text; any other value, including the -1 the service
            // sets when the call throws, gives the failure text.
            get
            {
                if (this.ErrorNo == 0)
                {
                    return "成功";
                }
                else
                {
                    return "失败";
                }
            }
        }
        /// <summary>
        /// Filled by the service with the configType member matching the operation: 新增 for add, 删除
        /// for delete, 修改 for update.
        /// </summary>
        [DisplayName("执行操作")]
        [BarBrowsable(true), ColumnWidth(70, -1, -1, true)]
        public configType Type { get; set; }
        [ColumnWidth(50, -1, -1, true), DisplayName("错误编号"), BarBrowsable(true)]
        public int ErrorNo { get; set; }
        [BarBrowsable(true), DisplayName("操作员编号"), ColumnWidth(70, -1, -1, true)]
        public int OperatorNo { get; set; }
        [BarBrowsable(true), DisplayName("错误信息"), ColumnWidth(200, -1, -1, true)]
        public string ErrorInfo { get; set; }
        [DisplayName("操作员名称"), ColumnWidth(70, -1, -1, true), BarBrowsable(true)]
        public string OperatorName { get; set; }
    }
}
