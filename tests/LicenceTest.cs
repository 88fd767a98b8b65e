using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using AliBee.MarketingWay;
using AliBee.Toucan;
using AliBee.Toucan.MarketingPlatformWest263;
using AliBee.Toucan.TenantSystem;
using AliBee.Update;
using NUnit.Framework;
using SelbeDor.MarketingPlatform.SMS;
using SelbeDor.MarketingPlatform.SMS.Data;
using SelbeDor.ToucanWebServices;
using SelbeDor.UFS;
using Selbedor.TenantSystem.BL.OrderForms;
using Selbedor.TenantSystem.BL.Roles.Authorities;

namespace AliBee.Tests
{
    /// <summary>
    /// The main window and its controls need a single-threaded apartment thread.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class LicenceTest
    {
        private Process _toucan;

        [TestFixtureSetUp]
        public void StartTheTenantServer()
        {
            _toucan = TestSetup.StartStub("toucan_server.py", "--port 18265 --admin-token secret");
            // Points the tenant user service at the local server for the whole fixture.
            Properties.Settings.Default["AliBee_Toucan_TenantSystem_UserService"] = "http://127.0.0.1:18265/usersrv/UserService.asmx";
        }

        [TestFixtureTearDown]
        public void StopTheTenantServer()
        {
            _toucan.Kill();
        }

        /// <summary>
        /// A licence file as the program reads it at its start, saved by the test's own call.
        /// </summary>
        internal static void SaveLicence(DateTime expireTime)
        {
            // The licence is written to disk and then replaced in memory, so it only comes back
            // through the program's own read at start.
            AccessContain.License = new AliBeeLicense
            {
                ActivateType = AliBeeActivateType.TryVersion | AliBeeActivateType.TryWangwangTalk | AliBeeActivateType.TryPMMarketing,
                ExpireTime = expireTime,
            };
            AccessContain.SaveToDisk();
            AccessContain.License = new AliBeeLicense();
        }

        /// <summary>
        /// The licence in use after a start of the program on the licence file there is.
        /// </summary>
        private static AliBeeLicense Start()
        {
            // Cleared first, so what is returned is what the start loaded.
            AccessContain.License = new AliBeeLicense();
            Program.CreateMainWindow().Dispose();
            return AccessContain.License;
        }

        [Test]
        public void ASavedLicenceLetsTheChecksThroughAndAnExpiredOrDamagedOneRefuses()
        {
            try
            {
                SaveLicence(DateTime.Now.AddDays(15));
                Assert.AreEqual(AliBeeActivateType.TryVersion | AliBeeActivateType.TryWangwangTalk | AliBeeActivateType.TryPMMarketing, Start().ActivateType);
                Assert.IsTrue(AccessContain.TryVersion && AccessContain.TryWangMarketing && AccessContain.TryPMMarketing);
                // This flag was not among the saved ones.
                Assert.IsFalse(AccessContain.TryWebImWW);

                SaveLicence(DateTime.Now.AddMinutes(-1));
                Start();
                Assert.IsFalse(AccessContain.TryVersion || AccessContain.TryWangMarketing, "expired");

                SaveLicence(DateTime.Now.AddDays(15));
                byte[] content = File.ReadAllBytes(AccessContain.StoreDiskFileName);
                // Drops the last 3 bytes so the file no longer reads back. The start refuses it
                // without throwing.
                File.WriteAllBytes(AccessContain.StoreDiskFileName, content.Take(content.Length - 3).ToArray());
                Start();
                Assert.IsFalse(AccessContain.TryVersion || AccessContain.TryWangMarketing, "damaged");
            }
            finally
            {
                File.Delete(AccessContain.StoreDiskFileName);
                AccessContain.License = new AliBeeLicense();
            }
        }

        [Test]
        public void SerializerWritesPlainAndEncryptedFilesThatReadBack()
        {
            var lic = new AliBeeLicense { ExpireTime = DateTime.Now };
            string plain = Path.Combine(TestSetup.Dir, "sub", "plain.xml"), secret = Path.Combine(TestSetup.Dir, "secret.bin");
            SelbeDor.Serializer.ToFile<AliBeeLicense>(plain, lic);
            Assert.AreEqual(lic.ExpireTime, ((AliBeeLicense)SelbeDor.Serializer.FromFile<AliBeeLicense>(plain)).ExpireTime);
            SelbeDor.Serializer.ToFile<AliBeeLicense>(secret, lic, "key");
            // The encrypted file does not hold property names in clear.
            Assert.IsFalse(File.ReadAllText(secret).Contains("ExpireTime"));
            Assert.AreEqual(lic.ExpireTime, ((AliBeeLicense)SelbeDor.Serializer.FromFile<AliBeeLicense>(secret, "key")).ExpireTime);
            // The wrong key must fail to read it.
            Assert.Catch(() => SelbeDor.Serializer.FromFile<AliBeeLicense>(secret, "other"));
        }

        [Test]
        public void TenantObjectsDescribeTheirEnumsAndTheAuthorityCheckRefusesAMissingRight()
        {
            var descs = Selbedor.TenantSystem.Miscellaneous.EnumHelper.GetEnumDescs(typeof(Selbedor.TenantSystem.BL.SalesPackages.SalesPackagePriceSpanType));
            CollectionAssert.AreEqual(new[] { "天", "周", "月", "条" }, descs.Select(d => d.Desc).ToArray());
            Assert.AreEqual("None", Selbedor.TenantSystem.Miscellaneous.EnumHelper.GetEnumDescription(typeof(MarketingWayType), MarketingWayType.None));
            // The title uses the count 3 and the month span.
            Assert.AreEqual("3月", new Selbedor.TenantSystem.BL.SalesPackages.SalesPackagePrice(1, 2, 300, 3, Selbedor.TenantSystem.BL.SalesPackages.SalesPackagePriceSpanType.Month).Title);

            var rights = Authority.AddRole | Authority.DeleteRole;
            Assert.IsTrue(AuthorityHelp.HasAuthorityType(rights, Authority.DeleteRole));
            Assert.IsFalse(AuthorityHelp.HasAuthorityType(Authority.AddRole, Authority.ModifyRole));
            // Every right asked for must be present. ModifyRole is missing here.
            Assert.IsFalse(AuthorityHelp.HasAuthorityType(rights, Authority.AddRole | Authority.ModifyRole), "every right asked for");
            Assert.AreEqual("创建角色,删除角色", AuthorityHelp.GetAuthorityDescription(rights));
            Assert.AreEqual("操作员:AddOperator,ModifyOperator,DeleteOperator", string.Join("|", AuthorityHelp.GetAuthorityTypeGroups()
                .Where(g => g.Name == "操作员").Select(g => g.Name + ":" + string.Join(",", g.Authority))));
        }

        [Test]
        public void PieceRightsCountPerOrderAndAreNotAddedTwice()
        {
            var first = new BasePieceRight(true, DateTime.Now, null, new FullOrderForm { Id = 7, Packagecount = 100, UsedPiece = 30 });
            var second = new BasePieceRight(true, DateTime.Now, null, new FullOrderForm { Id = 8, Packagecount = 10, UsedPiece = 10 });
            var rights = new BasePieceRightCollection { first, second };
            // 100 in the package less 30 used leaves 70. The second order has 10 less 10, so 0
            // left.
            Assert.AreEqual(70, first.LeftSendCount);
            Assert.AreEqual(70, rights.LeftSendCount);
            // The 5 go to the order with pieces left: 30 + 5 = 35 sent, 65 left.
            rights.Addecord(5);
            Assert.AreEqual(35, first.HasSendCount);
            Assert.AreEqual(65, rights.LeftSendCount);
            Assert.AreSame(second, rights.FindRightByOrder(new BasePieceRight { ParentOrderId = 8 }));

            // A right read back from XML has the same order id as `second`, so it is not added.
            rights.AddRight(BasePieceRight.NewRight(second.ToXmlString()));
            Assert.AreEqual(2, rights.Count, "the same right is not added twice");
            Assert.IsNull(BasePieceRight.NewRight("<nothing/>"));
            // Compare ignores order but not count.
            Assert.IsTrue(rights.Compare(new BasePieceRightCollection { second, first }));
            Assert.IsFalse(rights.Compare(new BasePieceRightCollection { second }));
        }

        [Test]
        public void TheUnpaidAccountHasNoPiecesAndSignsNotIn()
        {
            int amount;
            // The call succeeds with no pieces for this account.
            Assert.IsTrue(UserAccountKits.GetPermitAmount(out amount));
            Assert.AreEqual(0, amount);
            Tenant tenant;
            Assert.IsFalse(TenantSystemKits.GetCurrentTenant(true, out tenant));
            string err;
            Assert.IsFalse(TenantSystemKits.SubmitMarketingEffectRecord("u1", new Toucan.DataAccessAgent.MarketingEffectRecord(), out err));
            StringAssert.Contains("未登录", err);
        }

        private static int DumpEntries(string file)
        {
            try
            {
                // Shared for writing, so that a record thread saving the dump meanwhile is not
                // refused (Mono keeps file sharing within the process).
                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    return VirtualFileSystem.Load(stream, "<STORE_KEY>").Entries.Count;
            }
            catch (Exception e) when (e is IOException || e is System.Security.Cryptography.CryptographicException)
            {
                // Not there yet, or being written.
                return -1;
            }
        }

        private static int LogLines(string text)
        {
            string log = MarketingProcessRecord.GetLogFileName();
            // Counts log lines that hold the record marker and the given text. Returns 0 when
            // there is no log yet.
            return File.Exists(log) ? File.ReadAllLines(log).Count(l => l.Contains("营销记录:{") && l.Contains(text)) : 0;
        }

        /// <summary>
        /// The record threads work under the lock of the rights they share: once the dump holds
        /// the last right, taking that lock waits for the last of them to end.
        /// </summary>
        private static void WaitForTheRecordThreads()
        {
            // Left empty on purpose: only the wait for the lock matters.
            lock (BasePieceRightCollection.Instance)
            {
            }
        }

        [Test]
        public void EachLicensedSmsIsLoggedAndDumpedUntilTheServerTakesIt()
        {
            string cwd = Environment.CurrentDirectory;
            // The dump is written under the current directory's MarketingWay folder. The directory
            // is pointed at the test folder and put back in finally.
            Environment.CurrentDirectory = TestSetup.Dir;
            VersionUpdateSetting.UserAccount = "u1";
            // Clears the shared rights, so they are read fresh for this run.
            typeof(BasePieceRightCollection).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            string dump = Path.Combine(TestSetup.Dir, "MarketingWay", "MarketingEffect.db");
            var west263 = TestSetup.StartStub("west263_sms.py", "--port 18264 --record \"" + Path.Combine(TestSetup.Dir, "licensed-sent.jsonl") + "\"");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18264", true);
            var form = Program.CreateMainWindow();
            form.Show();
            try
            {
                // The log may hold lines from earlier runs, so the count is taken before sending
                // and compared against it plus 1.
                int logged = LogLines("13900000002");
                form.Screens.SelectedTab = TestSetup.Field<TabPage>(form, "tpSms");
                var send = TestSetup.Field<Button>(form, "iStartSend");
                var done = TestSetup.Field<ListView>(form.SmsTaskPanel, "doneTaskListView");
                form.WaitTasks.PutRange(new[] { Sms("a", "13900000001"), Sms("b", "13900000002") });
                form.SmsTaskPanel.AddTaskRange(form.WaitTasks.GetAll().ToList());
                send.PerformClick();
                SendingTest.WaitFor(() => done.Items.Count == 2);
                SendingTest.WaitFor(() => DumpEntries(dump) == 2);
                // The dump can reach 2 before the last record thread ends. Waiting for the lock
                // lets the log line land first.
                WaitForTheRecordThreads();
                Assert.AreEqual(logged + 1, LogLines("13900000002"));
                form.StopSending();
                SendingTest.WaitFor(() => send.Enabled);
                StringAssert.Contains("剩余短信：0 条", TestSetup.Field<Label>(TestSetup.Field<Update.UCSMSLicViewer>(form, "ucSmsLicViewer"), "lbCount").Text);

                // A new run keeps what the dump holds and adds to it.
                typeof(BasePieceRightCollection).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                form.WaitTasks.Put(Sms("c", "13900000003"));
                form.SmsTaskPanel.AddTaskRange(form.WaitTasks.GetAll().ToList());
                send.PerformClick();
                // 3 entries means the 2 from the first run kept plus the new one.
                SendingTest.WaitFor(() => DumpEntries(dump) == 3);
                WaitForTheRecordThreads();
                Assert.AreEqual(3, DumpEntries(dump));
                form.StopSending();
                SendingTest.WaitFor(() => send.Enabled);
            }
            finally
            {
                form.Close();
                WebRequest.DefaultWebProxy = null;
                west263.Kill();
                Environment.CurrentDirectory = cwd;
            }
        }

        private static SMSTask Sms(string id, string mobile)
        {
            return new SMSTask { TaskId = id, SMSTaskName = id, ToMobiles = mobile, SMSContent = "促销", CurrentState = SMSTask.TaskState.Wait };
        }

        [Test]
        public void ToucanDnsKeepsMachinesAndTheAddressesTheySet()
        {
            var dns = new ToucanDNS { Url = "http://127.0.0.1:18265/DnsWebService/Dns.asmx" };
            // The token returned is what SetIp needs. A machine has an empty address until one is
            // set.
            string token = dns.CreateNewMachine("secret", "m1");
            Assert.AreEqual("", dns.GetIp("m1"));
            // SetIp records and returns the caller's address.
            Assert.AreEqual("127.0.0.1", dns.SetIp(token, "m1"));
            Assert.AreEqual("127.0.0.1", dns.GetIp("m1"));
            Assert.Catch<SoapException>(() => dns.SetIp("wrong", "m1"));
            Assert.Catch<SoapException>(() => dns.CreateNewMachine("wrong", "m2"));
            Assert.IsTrue(dns.DeleteMachine("secret", "m1"));
            // A second delete of the same machine returns false.
            Assert.IsFalse(dns.DeleteMachine("secret", "m1"));
            Assert.AreEqual("", dns.GetIp("m1"));
        }
    }
}
