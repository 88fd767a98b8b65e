using System.ComponentModel;

namespace Selbedor.TenantSystem.BL.SalesPackages
{
    /// <summary>
    /// 产品线状态
    /// </summary>
    public enum SalesPackageState
    {
        /// <summary>
        /// 内部测试
        /// </summary>
        [Description("内部测试")]
        ClosedTest,
        /// <summary>
        /// 开放
        /// </summary>
        [Description("公开")]
        Opened,
        /// <summary>
        /// 关闭
        /// </summary>
        [Description("关闭")]
        Closed
    }
}
