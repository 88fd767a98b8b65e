using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using AliBee.SmsSender;
using NUnit.Framework;
using X.CommLib.AliBaBa.SmsSenders;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class TaskSmsTest
    {
        private static void Send(FormMain form, MarkingTask task, string gateway, bool stop = false)
        {
            // Returns the sending thread, or null when nothing starts.
            var thread = form.SendTaskSms(task, FormMain.CreateSmsGateway(gateway), "春季促销");
            if (stop)
                TestSetup.Field<Button>(form, "iStopTaskSms").PerformClick();
            // JXu asks for a mobile number in a message box: it is answered as a user would.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is FormMain)).ToList().ForEach(f => f.Close());
            timer.Start();
            // The timer runs until the thread ends. After that it is stopped so it cannot close
            // windows belonging to later steps.
            SendingTest.WaitFor(() => !thread.IsAlive);
            timer.Stop();
            Application.DoEvents();
        }

        [Test]
        public void ATaskIsSentThroughEachGatewayAndResumesWhereItStopped()
        {
            string record = Path.Combine(TestSetup.Dir, "gateways.jsonl");
            var stub = TestSetup.StartStub("sms_gateways.py", "--port 18266 --record \"" + record + "\"");
            // With the second argument true, local addresses bypass the proxy.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18266", true);
            var form = Program.CreateMainWindow();
            form.Show();
            try
            {
                form.OpenDatabase(Path.Combine(TestSetup.Dir, "tasksms.db"));
                bool exists;
                // The empty and the short number fail validation. That leaves three sends out of
                // five processed rows.
                string[] mobiles = { "13900000001", "", "13900000003", "1390000", "13900000005" };
                for (int i = 0; i < mobiles.Length; i++)
                {
                    var info = CompanyStoreTest.Company("c" + i, "公司" + i);
                    info.Mobile = mobiles[i];
                    form.DbConn.Insert(info, out exists);
                }
                foreach (string gateway in new[] { "大掌柜", "JXu", "微娜多" })
                {
                    var task = form.AddMarkingTask(gateway);
                    if (gateway == "大掌柜")
                    {
                        // Empty content starts no thread and leaves the resume index at 0.
                        Assert.IsNull(form.SendTaskSms(task, FormMain.CreateSmsGateway(gateway), ""), "an empty text starts nothing");
                        Assert.AreEqual("0 短信内容为空", task.LastIndexMassSMS + " " + TestSetup.Field<Label>(form, "lbTaskSms").Text);
                    }
                    // Only the first gateway is stopped right after starting and then sent again,
                    // to test resuming.
                    Send(form, task, gateway, gateway == "大掌柜");
                    if (gateway == "大掌柜")
                        Send(form, task, gateway);
                    Assert.AreEqual(5, task.LastIndexMassSMS, gateway);
                    Assert.AreEqual(3, task.DoneCount, gateway);

                    var companies = form.DbConn.GetMissionListFormPage(task.MissionTableName, null, 1, 10).ToDictionary(c => c.Id);
                    // A row with no mobile number gets no process record. The short number gets
                    // one carrying code -3.
                    Assert.AreEqual(0, companies["c1"].SmsMarkingProcesses.Count, gateway);
                    Assert.AreEqual(new[] { "春季促销" }, companies["c0"].SmsMarkingProcesses.Select(p => p.Content).ToArray(), gateway);
                    StringAssert.Contains("-3", companies["c3"].SmsMarkingProcesses.Single().Content, gateway);
                }
                var lines = File.ReadAllLines(record);
                // Three gateways times three valid numbers gives 9 requests. A resend after the
                // stop would make it more.
                Assert.AreEqual(9, lines.Length);
                Assert.AreEqual(3, lines.Count(l => l.Contains("\"dazhanggui\"")), "a stopped task resumes without sending twice");
                StringAssert.Contains("春季促销【营销助手】", lines.First(l => l.Contains("\"jxu\"")));
                StringAssert.Contains("手机号码错误", form.DbConn.GetMissionListFormPage(form.DbConn.GetAllMarkingTaskList().Single(t => t.Name == "JXu").MissionTableName, "cid = 'c3'", 1, 1)[0].SmsMarkingProcesses[0].Content);
            }
            finally
            {
                form.Close();
                WebRequest.DefaultWebProxy = null;
                stub.Kill();
            }
        }

        [Test]
        public void SendersCheckTheContentAndReadTheGatewaysAnswers()
        {
            ISmsSenderFactory dazhanggui = FormMain.CreateSmsGateway("大掌柜");
            Assert.IsFalse(dazhanggui.SetSendData("13900000001", " "));
            // 501 characters is one over the 500-character limit the error message names.
            Assert.IsFalse(dazhanggui.CheckContent(new string('字', 501)));
            StringAssert.Contains("500", dazhanggui.ContentErrorMessage());
            Assert.IsFalse(dazhanggui.SetSendData("", "内容"));
            Assert.IsTrue(dazhanggui.SetSendData("13900000001", "内容"));

            bool ok;
            var jxu = new JXuForReqSmsSender(null);
            jxu.StringChecker("", out ok);
            Assert.IsFalse(ok);
            Assert.AreEqual("", jxu.StringChecker("内容", out ok));
            Assert.IsTrue(ok);
            // Answers have the form "code,message". A 0 code is returned as the result, while a
            // negative code throws with "message(code)".
            Assert.AreEqual(0, JXuForReqSmsSender.ParseResult("0,发送成功"));
            Assert.AreEqual("余额不足(-2)", Assert.Catch(() => JXuForReqSmsSender.ParseResult("-2,余额不足")).Message);

            var empty = jxu.Send("13900000001", "", "签名");
            Assert.IsFalse(empty.IsSuccess);
            Assert.IsInstanceOf<ArgumentException>(empty.Error);
            Assert.AreEqual("错误代码:-3", new SmsSendResult { Sent = -3, SentMessages = new string[1] }.Message);
        }
    }
}
