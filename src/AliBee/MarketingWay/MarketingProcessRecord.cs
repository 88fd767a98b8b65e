/*
 * Captures each marketing action, logs it, and uploads it to the current tenant as an encrypted
 * XML batch on a background thread. AddRecord queues a right in the shared
 * BasePieceRightCollection singleton under a lock, merges in rights left in the dump file, and
 * submits. SubmitRightRecord clears the collection on success and otherwise writes it to the dump
 * file, which HandleDumpTask reads back and empties on a later call.
 */
using System;
using System.Threading;
using AliBee.Toucan.DataAccessAgent;
using AliBee.Update;
using SelbeDor.Security;
using SelbeDor.UFS;
using System.IO;
using log4net;
using log4net.Appender;

namespace AliBee.MarketingWay
{
    public class MarketingProcessRecord
    {
        const string StoreKey = "<STORE_KEY>";

        public void AddRecord(MarketingWayType type, DateTime tm, int count, string targetId, string content)
        {
            AliBee.Toucan.DataAccessAgent.MarketingEffectRecord record = new AliBee.Toucan.DataAccessAgent.MarketingEffectRecord();
            record.UserAccount = AliBee.Update.VersionUpdateSetting.UserAccount;
            record.UserEmail = AliBee.Update.VersionUpdateSetting.UserEmail;

            record.MarketingWayType = (int)type;
            record.MarketingTime = tm;
            record.MarketingChargeCount = count;
            record.MarketingTargetId = targetId;
            record.MarketingContent = content;

            // NewRight can return null; the action is then only logged, never queued or uploaded.
            BasePieceRight right = BasePieceRight.NewRight(record);
            this.RecordToLog(type, tm, count, targetId, content);
            if (right != null)
            {
                // The upload path can sleep and does file and network I/O, so it runs off the
                // caller's thread and AddRecord returns at once.
                Thread thr = new Thread(delegate(object state)
                {
                    BasePieceRightCollection rightGroup = BasePieceRightCollection.Instance;
                    // The lock makes concurrent AddRecord threads add, merge and submit one after
                    // another. If the submit inside HandleDumpTask fails, ClearDumpTask then
                    // empties the file, and the second submit below retries the still-uncleared
                    // group and dumps it again if that fails too, so the batch stays on disk.
                    lock (rightGroup)
                    {
                        rightGroup.AddRight(right);
                        this.HandleDumpTask();
                        MarketingProcessRecord.SubmitRightRecord(rightGroup);
                    }
                });
                thr.IsBackground = true;
                thr.Priority = ThreadPriority.BelowNormal;
                thr.Start();
            }
        }


        public void HandleDumpTask()
        {
            if (this.HasDumpTask())
            {
                BasePieceRightCollection rightGroup = BasePieceRightCollection.Instance;

                string fileName = GetDumpFileName();
                FileInfo finfo = new FileInfo(fileName);
                // This stream is closed by the using block before ClearDumpTask rewrites the same
                // file.
                using (Stream strm = finfo.OpenRead())
                {
                    VirtualFileSystem vfs = VirtualFileSystem.Load(strm, StoreKey);
                    foreach (VirtualFileEntry entry in vfs.Entries)
                    {
                        string xmlData = entry.GetContentString();
                        BasePieceRight right = BasePieceRight.NewRight(xmlData);
                        if (right != null)
                        {
                            rightGroup.AddRight(right);
                        }
                    }
                }

                MarketingProcessRecord.SubmitRightRecord(rightGroup);
                ClearDumpTask(fileName);
            }
        }

        /// <summary>
        /// With a blank No or an empty collection nothing happens: no upload, no clear and no dump.
        /// </summary>
        protected static void SubmitRightRecord(BasePieceRightCollection rightGroup)
        {
            if (!string.IsNullOrWhiteSpace(rightGroup.No) && rightGroup.Count > 0)
            {
                // The constant is 10000 ms, so a batch of more than 50 rights, e.g. 51, waits
                // 100,000 ms, that is 100 seconds, before upload.
                const int second = 10000;
                if (rightGroup.Count > 50)
                {
                    Thread.Sleep(second * 10);
                }
                string xmlKeyContent = rightGroup.ToXmlString();
                byte[] keyContent = TripleDes.EncryptStringToBytes(xmlKeyContent, BasePieceRight.EncryptKey, BasePieceRight.IV);
                MarketingEffectRecord mer = MarketingEffectRecordKits.Create(xmlKeyContent, keyContent);
                bool isOk = false;
                // A null record or no current tenant leaves isOk false, so the batch is dumped for
                // a later try.
                if (mer != null)
                {
                    AliBee.Toucan.TenantSystem.Tenant tenant;
                    if (AliBee.Toucan.TenantSystemKits.GetCurrentTenant(true, out tenant))
                    {
                        string err;
                        isOk = AliBee.Toucan.TenantSystemKits.SubmitMarketingEffectRecord(tenant.No, mer, out err);
                        if (!isOk)
                        {
                            SelbeDor.Common.ToucanLogger.Tracker.WriteError("上传营销记录失败", err);
                        }
                    }
                }
                // What the server did not take waits in the dump file for the next try.
                if (isOk)
                    rightGroup.Clear();
                else
                    DumpRights(rightGroup);
            }
        }

        /// <summary>
        /// Entries are named by index, "0", "1", and so on, each holding one right's XML.
        /// </summary>
        protected static void DumpRights(BasePieceRightCollection rightGroup)
        {
            using (VirtualFileSystem vfs = new VirtualFileSystem(StoreKey))
            {
                for (int i = 0; i < rightGroup.Count; i++)
                    vfs.Add(i.ToString(), rightGroup[i].ToXmlString());
                vfs.Save(GetDumpFileName());
            }
        }

        public bool HasDumpTask()
        {
            string fileName = GetDumpFileName();
            return System.IO.File.Exists(fileName);
        }

        /// <summary>
        /// The path is built from the current working directory, not the executable's folder;
        /// DirectoryInfo only normalizes it and creates no directory.
        /// </summary>
        protected static string GetDumpFileName()
        {
            string filder = Path.Combine(Environment.CurrentDirectory, "MarketingWay");
            DirectoryInfo dir = new DirectoryInfo(filder);
            return Path.Combine(dir.FullName, "MarketingEffect.db");
        }


        //读取文件后，清空这个文件
        protected static void ClearDumpTask(string fileName)
        {
            // Saving an empty store keeps the file in place, so HasDumpTask still returns true
            // afterwards and later calls reload an empty store.
            FileInfo finfo = new FileInfo(fileName);
            using (VirtualFileSystem vfs = new VirtualFileSystem(StoreKey))
            {
                vfs.Save(finfo.FullName);
            }
        }

        /// <summary>
        /// Count is left out of the logged object; the JSON is written at Debug level under this
        /// logger name.
        /// </summary>
        public void RecordToLog(MarketingWayType type, DateTime tm, int count, string targetId, string content)
        {
            var data = new
            {
                Type = type,
                Time = tm,
                TargetId = targetId,
                Content = content
            };
            var logJSON = SelbeDor.JSON.JSON.ObjToString(data);

            var logger = LogManager.GetLogger("营销记录");
            logger.Debug("营销记录:" + logJSON);
        }

        /// <summary>
        /// If several RollingFileAppenders exist, the last one's file wins; with none the result is
        /// an empty string.
        /// </summary>
        public static string GetLogFileName()
        {
            string fullpath = "";

            var rootAppender = log4net.LogManager.GetRepository();


            foreach (var appender in rootAppender.GetAppenders())
            {
                var fileAppender = appender as RollingFileAppender;
                if (fileAppender != null)
                {
                    fullpath = fileAppender.File;
                }
            }
            return fullpath;
        }
    }
}
