/*
 * Hands out lockers that all share one ReaderWriterLock per factory instance, so readers from the
 * same factory can overlap while a writer excludes every other holder. Each call blocks, with no
 * timeout, until the lock is granted.
 */
using System;
using System.Threading;

namespace X.CommLib.DataBase.DataBaseLockers
{
    /// <summary>
    ///     数据库锁工厂
    /// </summary>
    public class DataBaseLockerFactory
    {
        /// <summary>
        ///     数据库读写锁
        /// </summary>
        private readonly ReaderWriterLock _dbReaderWriterLock = new ReaderWriterLock();

        /// <summary>
        ///     创建读锁
        /// </summary>
        public DataBaseLocker CreateDBReaderLock()
        {
            Console.WriteLine(string.Format("[**Creating**]{0}", nameof(CreateDBReaderLock)));

            return new DataBaseLocker(true, _dbReaderWriterLock);
        }

        /// <summary>
        ///     创建写锁
        /// </summary>
        public DataBaseLocker CreateDBWriterLock()
        {
            Console.WriteLine(string.Format("[**Creating**]{0}", nameof(CreateDBWriterLock)));

            return new DataBaseLocker(false, _dbReaderWriterLock);
        }
    }
}
