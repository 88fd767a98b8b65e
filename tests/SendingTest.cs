using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using SelbeDor.MarketingPlatform.SMS;
using SelbeDor.MarketingPlatform.SMS.Data;
using SelbeDor.MarketingPlatform.SMS.Supplier;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class SendingTest
    {

        /// <summary>
        /// Pumps the Windows Forms message queue while polling, so UI updates posted by sending
        /// threads can run. The 30-second limit keeps a stuck condition from hanging the run.
        /// </summary>
        internal static void WaitFor(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Re-checks after the loop, so a condition that turns true right at the deadline still
            // passes.
            Assert.IsTrue(done(), "timed out");
        }

        private static SMSTask Task(string id, string mobile)
        {
            return new SMSTask { TaskId = id, SMSTaskName = id, ToMobiles = mobile, SMSContent = "你好", CurrentState = SMSTask.TaskState.Wait };
        }

        [Test]
        public void SmsPageSendsTheWaitingTasksWithTheDebugServiceAndStops()
        {
            // Starts from an empty store so that tasks from earlier runs do not count.
            if (File.Exists(AliBeeGlobal.SmsDbFileName))
                File.Delete(AliBeeGlobal.SmsDbFileName);
            var form = Program.CreateMainWindow();
            form.Show();
            try
            {
                // "b" carries a number the debug service rejects, so exactly one of the three ends
                // as Failure.
                form.WaitTasks.PutRange(new[] { Task("a", "13800000001"), Task("b", "ERROR_NUMBER"), Task("c", "13800000003") });
                form.SmsTaskPanel.AddTaskRange(form.WaitTasks.GetAll().ToList());
                var service = new DebugFackService(10);
                form.StartSending(service);
                var done = TestSetup.Field<ListView>(form.SmsTaskPanel, "doneTaskListView");
                // Stopping only after all three reached the done list keeps the stop from cutting
                // a send short.
                WaitFor(() => done.Items.Count == 3);
                form.StopSending();
                var start = TestSetup.Field<Button>(form, "iStartSend");
                // The start button re-enables only once the stop has completed, which marks the
                // end of the run.
                WaitFor(() => start.Enabled);

                Assert.AreEqual(0, TestSetup.Field<ListView>(form.SmsTaskPanel, "waitTaskListView").Items.Count);
                Assert.AreEqual(0, form.WaitTasks.Count);
                // An empty state array reads every stored task whatever its state, which is why
                // all three show up here.
                var all = new SMSTaskCollection(new SqliteDbAccess(AliBeeGlobal.SmsDbFileName, Database.DefaultPasswd), new SMSTaskState[0]);
                CollectionAssert.AreEquivalent(new[] { "a:Success", "b:Failure", "c:Success" }, all.GetAll().Select(t => t.TaskId + ":" + t.CurrentState).ToArray());
                Assert.AreEqual("调试错误", all.Get("b").ResultMessage);
                // Starts at 10 permits. The two successful sends leave 8, so the failed task used
                // none.
                Assert.AreEqual(8, service.LeftPermitAmount);
                // Column 2 of the message list holds the message text.
                var messages = TestSetup.Field<ListView>(form.SmsMessages, "lvMessage").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToList();
                Assert.AreEqual("发送服务启动...", messages.First());
                Assert.AreEqual("发送服务停止", messages.Last());
                Assert.IsTrue(messages.Any(m => m.StartsWith("ERROR-Send faild for the task 'b'")));
            }
            finally
            {
                form.Close();
            }
        }

        [Test]
        public void West263ServiceSendsThroughTheSoapServiceAndRecordsEachState()
        {
            string record = Path.Combine(TestSetup.Dir, "sent.jsonl");
            // The stub appends one line per request it receives to the record file.
            var stub = TestSetup.StartStub("west263_sms.py", "--port 18264 --record \"" + record + "\"");
            try
            {
                // The default proxy is process-wide, so the service's SOAP calls go to the stub.
                // It is reset in finally so other tests are not affected.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18264");
                var db = new SqliteDbAccess(Path.Combine(TestSetup.Dir, "send.db"), "pw");
                var waiting = new SMSTaskCollection(db, new[] { SMSTaskState.Waiting });
                waiting.PutRange(new[] { Task("a", "13800000001"), Task("b", "12345"), Task("c", "13800000003") });
                var service = new West263Service(50);
                var center = new MissionCenter(service, waiting);
                bool stopped = false;
                center.CenterStopped += (s, e) => stopped = true;
                center.Start();
                WaitFor(() => waiting.Count == 0);
                center.Stop();
                WaitFor(() => stopped);

                var all = new SMSTaskCollection(db, new SMSTaskState[0]);
                CollectionAssert.AreEquivalent(new[] { "a:Success", "b:Failure", "c:Success" }, all.GetAll().Select(t => t.TaskId + ":" + t.CurrentState).ToArray());
                StringAssert.Contains("12345", all.Get("b").ResultMessage);
                // Two recorded requests match the two successes. Starting from 50 permits, that
                // leaves 48.
                Assert.AreEqual(2, File.ReadAllLines(record).Length);
                Assert.AreEqual(48, service.LeftPermitAmount);

                // Added after the stop: if it is still waiting 1.5 s later, the stopped center no
                // longer polls the collection.
                waiting.Put(Task("d", "13800000004"));
                Thread.Sleep(1500);
                Assert.AreEqual(1, waiting.Count, "a stopped center sends nothing");
            }
            finally
            {
                WebRequest.DefaultWebProxy = null;
                stub.Kill();
            }
        }
    }
}
