
namespace X.CommLib.DataBase
{
    /// <summary>
    ///     表列头信息
    /// </summary>
    public class TableColumnInfo
    {
        /// <summary>
        ///     列头名称
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        ///     列内容类型: the provider's own type code
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        ///     列长度
        /// </summary>
        public int Len { get; set; }

        /// <summary>
        ///     是否可为空
        /// </summary>
        public bool AllowNull { get; set; }

        /// <summary>
        ///     获得画列头名称字符串
        /// </summary>
        public override string ToString()
        {
            // Tab, quoted name, space, type code, e.g. "id" and 8 give "\t\"id\" 8".
            return string.Format(@"{0}""{1}"" {2}", "\t", ColumnName, Type);
        }
    }
}
