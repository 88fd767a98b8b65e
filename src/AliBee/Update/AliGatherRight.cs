using AliBee.Toucan.TenantSystem;
using System;
namespace AliBee.Update
{
    /// <summary>
    /// 采集权限
    /// </summary>
    public class AliGatherRight : BaseRight
    {
        /// <summary>
        /// 采集权限默认构造函数
        /// </summary>
        public AliGatherRight()
        {
        }

        /// <summary>
        /// 采集权限构造函数
        /// </summary>
        /// <param name="enable">设置权限</param>
        /// <param name="expireDate">过期时间</param>
        /// <param name="pd">产品</param>
        public AliGatherRight(bool enable, DateTime expireDate, Product pd)
            : base(enable, expireDate, pd)
        {
        }
    }
}
