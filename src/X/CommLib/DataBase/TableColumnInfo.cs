using System.Runtime.CompilerServices;

namespace X.CommLib.DataBase
{
    /// <summary>
    ///     表列头信息
    /// </summary>
    public class TableColumnInfo
    {
        /// <summary>
        ///     构造表头信息
        /// </summary>
        /// <param name="name">列头名称</param>
        /// <param name="type">列内容类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableColumnInfo(string name, string type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        ///     列头名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        ///     列头描述
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        ///     获得画列头名称字符串
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Tab, quoted name, space, type, e.g. "id" and "INTEGER" give "\t\"id\" INTEGER".
            return string.Format(@"{0}""{1}"" {2}", "\t", Name, Type);
        }
    }
}
