using System.Runtime.CompilerServices;
using NUnit.Framework;

namespace X.CommLib.DataBase
{
    /// <summary>
    /// An NUnit fixture, so the test runner discovers and runs Test. Both methods have empty
    /// bodies.
    /// </summary>
    [TestFixture]
    public class SqlExpressHelper
    {
        /// <param name="dbFileName">数据文件名  </param>
        /// <param name="dbDir">数据文件所在路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateDataBase(string dbFileName, string dbDir)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Test]
        public void Test()
        {
        }
    }

}
