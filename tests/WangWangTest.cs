using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AliBee.Update;
using Microsoft.Win32;
using NUnit.Framework;
using SelbeDor.Im.WangWang;

namespace AliBee.Tests
{
    /// <summary>
    /// RequiresSTA is needed because the tests create and show a Windows Forms window.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class WangWangTest
    {
        [Test]
        public void TaskTabStopsBehindTheTrialOrWhereNoImProgramIsInstalled()
        {
            var form = Program.CreateMainWindow();
            form.Show();
            try
            {
                form.OpenDatabase(Path.Combine(TestSetup.Dir, "ww.db"));
                bool exists;
                form.DbConn.Insert(CompanyStoreTest.Company("ww1", "公司"), out exists);
                var task = form.AddMarkingTask("旺旺");
                var status = TestSetup.Field<Label>(form, "lbTaskSms");

                // Without a licence file no sending thread is started (null is returned) and the
                // status label reports that the trial has ended.
                Assert.IsNull(form.SendTaskWangWang(task, WangWangClient.CreateInstalledClient(), "你好"), "no licence file");
                StringAssert.Contains("试用已结束", status.Text);

                LicenceTest.SaveLicence(DateTime.Now.AddDays(1));
                AccessContain.LoadFromDisk();
                var thread = form.SendTaskWangWang(task, WangWangClient.CreateInstalledClient(), "你好");
                // The send runs on its own thread, so wait for it to finish; DoEvents then lets
                // the form handle pending messages before the label is read.
                SendingTest.WaitFor(() => !thread.IsAlive);
                Application.DoEvents();
                StringAssert.Contains("没有找到旺旺程序", status.Text);
                // Nothing was sent: the mass index stays at 0 and the first mission records no
                // marking process.
                Assert.AreEqual(0, task.LastIndexMassWW);
                Assert.AreEqual(0, form.DbConn.GetMissionListFormPage(task.MissionTableName, null, 1, 1)[0].MarkingProcesses.Count);
            }
            finally
            {
                // Reset the stored and in-memory licence so later tests start without one.
                File.Delete(AccessContain.StoreDiskFileName);
                AccessContain.License = new AliBeeLicense();
                form.Close();
            }
        }

        private class ScriptedClient : WangWang2009Client
        {
            /// <summary>
            /// /bin/true is a program that exists; setting Program to "" makes login fail with
            /// FailedToStartExe, as asserted below.
            /// </summary>
            internal string Program = "/bin/true";
            internal WangWangLoginState Outcome;

            protected override string GetImProgramFileName() { return Program; }
            protected override bool IsStartSuccess() { return true; }
            protected override bool InputLoginInformation() { return true; }
            protected override WangWangLoginState IsLoginSuccess(TimeSpan waitTime) { return Outcome; }

            internal List<string> Run()
            {
                var events = new List<string>();
                BeginLogining += (s, e) => events.Add("begin");
                LoginSuccess += (s, e) => events.Add("success");
                LoginException += (s, e) => events.Add(e.State + ":" + e.Message);
                // LoginThread runs on the calling thread here, so every event has been recorded by
                // the time Run returns.
                LoginThread(null);
                return events;
            }
        }

        [Test]
        public void LoginReportsEachOutcomeOfTheClient()
        {
            var client = new ScriptedClient { Outcome = WangWangLoginState.Success };
            CollectionAssert.AreEqual(new[] { "begin", "success" }, client.Run());
            Assert.IsTrue(client.LoginOn);
            client = new ScriptedClient { Outcome = WangWangLoginState.NedAuthCode };
            CollectionAssert.AreEqual(new[] { "begin", "NedAuthCode:登录需要输入验证码" }, client.Run());
            Assert.IsFalse(client.LoginOn);
            client = new ScriptedClient { Outcome = WangWangLoginState.WaitTimeOut };
            Assert.AreEqual("WaitTimeOut:登录超时", client.Run().Last());
            client = new ScriptedClient { Program = "" };
            Assert.AreEqual("FailedToStartExe:旺旺程序未能启动", client.Run().Last());
        }

        [Test]
        public void ProfileTextsFillTheContactsFields()
        {
            var analyzer = new AliWangWangUserInfoAnalyzer();
            analyzer.Parse(new[] { "称呼：王先生", "公司：示例贸易", "活跃等级：3级", "活跃值：120", "升级还需：30点", "在线时长：5小时", "无关文字" });
            // "3级" parses to 3 and "5小时" to 05:00:00, and lines with no known label are ignored.
            Assert.AreEqual("王先生 示例贸易 3 120 30 05:00:00", string.Join(" ", analyzer.RequestName, analyzer.Corporation, analyzer.ActiveLevel, analyzer.ActiveValue, analyzer.ActiveUpgradeValue, analyzer.OverTimeSpan));

            var dialog = new AliWangWangUserInformationDialog();
            Assert.IsTrue(dialog.ParseCommunityInfo(new[] { "送货：三天内", "a", "b", "c", "d", "5%", "会员等级：钻石", "返点：二级", "信用分：88", "信用：4级", "累计评价次数：12" }));
            // SendDate keeps its "送货：" label, so the test strips it before comparing.
            Assert.AreEqual("三天内 5 钻石 二级 88 信用：4 12", string.Join(" ", dialog.SendDate.Replace("送货：", ""), dialog.RebateRate, dialog.MemberLevel, dialog.RebateLevel, dialog.ScoresNumber, dialog.CreditLevel, dialog.EvaluationCount));
        }

        [Test]
        public void ChatOpensThroughTheInstalledProgramsCommandLine()
        {
            string script = Path.Combine(TestSetup.Dir, "ww.sh"), recorded = Path.Combine(TestSetup.Dir, "ww-args");
            File.WriteAllText(script, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > '" + recorded + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            const string key = @"Software\Classes\Wangwang.Conversation\shell\open\command";
            using (var command = Registry.LocalMachine.CreateSubKey(key))
                command.SetValue(null, "\"" + script + "\"\"-a\" \"%1\"");
            try
            {
                // As CreateInstalledClient joins it to the account logged in (no aliimcmd process here).
                var client = new WangWang2011Client().JoinLogin("my shop");
                // The quote inside the buyer id must be removed, so the script receives "buyer1".
                Assert.IsNotNull(client.PrepareMessageDialog("buyer\"1", null, null));
                // Poll for up to 5 s (50 × 100 ms) until the script has written its arguments.
                for (int i = 0; i < 50 && !File.Exists(recorded); i++)
                    Thread.Sleep(100);
                CollectionAssert.AreEqual(new[] { "/login", "my shop", "/callapp", "chatwithsomeone", "buyer1", "/memory_source", "WangWange_COM" }, File.ReadAllLines(recorded));
            }
            finally
            {
                // Drop the whole fake protocol handler so that other tests do not use it.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Classes\Wangwang.Conversation");
            }
        }
    }
}
