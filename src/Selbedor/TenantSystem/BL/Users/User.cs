
namespace Selbedor.TenantSystem.BL.Users
{
    /// <summary>
    /// 小写 user 通常不能用.
    /// </summary>
    public class User : SimpleUser
    {
        #region 字段
        /// <summary>
        /// 用户密码
        /// </summary>
        private string _pass;
        #endregion

        #region 属性

        /// <summary>
        /// 用户密码
        /// </summary>
        public string Pass
        {
            get
            {
                return _pass;
            }

            // The setter stores the value exactly as given and does no hashing. Callers must pass
            // the already hashed form described on the constructor.
            set
            {
                _pass = value;
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 无参构造函数.不建议使用.
        /// </summary>
        public User()
        {

        }

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="id">帐号名称</param>
        /// <param name="email">电子邮箱</param>
        /// <param name="pass">登Pay密码(已经用加盐技术加密了的密码)</param>
        public User(string id, string email, string pass)
            : base(id, email)
        {
            _pass = pass;
        }
        #endregion
    }
}
