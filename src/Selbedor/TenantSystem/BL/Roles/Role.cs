namespace Selbedor.TenantSystem.BL.Roles
{
    /// <summary>
    /// 角色: what an operator is allowed to do
    /// </summary>
    public class Role
    {
    }
}
