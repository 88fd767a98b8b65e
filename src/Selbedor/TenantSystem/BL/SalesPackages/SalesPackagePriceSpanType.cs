using System.ComponentModel;

namespace Selbedor.TenantSystem.BL.SalesPackages
{
    /// <summary>
    /// 产品线费用时间段
    /// </summary>
    public enum SalesPackagePriceSpanType
    {
        /// <summary>
        /// 天
        /// </summary>
        [Description("天")]
        Day,
        /// <summary>
        /// 周
        /// </summary>
        [Description("周")]
        Week,
        /// <summary>
        /// 月
        /// </summary>
        [Description("月")]
        Month,
        /// <summary>
        /// 条
        /// </summary>
        [Description("条")]
        Piece
    }
}
