/*
 * Role permissions as single-bit flags, combinable with OR; all nine together make 511.
 */
using System;
using System.ComponentModel;

namespace Selbedor.TenantSystem.BL.Roles.Authorities
{
    /// <summary>
    /// 权限
    /// </summary>
    [Flags]
    public enum Authority
    {
        /// <summary>
        /// Zero, no bits set; HasFlag(None) is true for every value, so test for None by equality.
        /// </summary>
        [Description("无权限")]
        None = 0,
        [Description("创建角色")]
        AddRole = 1,
        [Description("修改角色")]
        ModifyRole = 2,
        [Description("删除角色")]
        DeleteRole = 4,
        [Description("创建操作员")]
        AddOperator = 8,
        [Description("修改操作员")]
        ModifyOperator = 16,
        [Description("删除操作员")]
        DeleteOperator = 32,
        [Description("创建产品线")]
        AddProductLine = 64,
        [Description("修改产品线")]
        ModifyProductLine = 128,
        [Description("删除产品线")]
        DeleteProductLine = 256,
    }
}
