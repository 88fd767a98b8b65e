using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using SelbeDor;
using SelbeDor.Data;
using SelbeDor.Office;
using SelbeDor.UI;
using SelbeDor.Web;
using SelbeDor.Web.Sgml;
using SelbeDor.Win32;
using SelbeDor.WorkFlow.Schedule;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class SelbedorTest
    {
        /// <summary>
        /// This name hides System.IO.File inside the class, so file calls below are written fully
        /// qualified.
        /// </summary>
        private static string File(string name)
        {
            return Path.Combine(TestSetup.Dir, name);
        }

        [Test]
        public void FtpUploadsAFileThatDownloadsTheSame()
        {
            string served = File("ftp-root");
            Directory.CreateDirectory(served);
            // -w grants write access to user "up". The server serves the folder that Upload writes
            // into.
            var ftp = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 18321 -w -u up -P secret -d \"" + served + "\"") { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // There is no readiness check; the pause gives the server time to listen before
                // the client connects.
                System.Threading.Thread.Sleep(1500);
                string local = File("上传.txt");
                System.IO.File.WriteAllText(local, "营销助手 FTP");
                var client = new FTPClient("127.0.0.1:18321", "up", "secret");
                client.Upload(local);
                Assert.AreEqual("营销助手 FTP", System.IO.File.ReadAllText(Path.Combine(served, "上传.txt")));
                client.Download(File("back"), local, "");
                Assert.AreEqual("营销助手 FTP", System.IO.File.ReadAllText(Path.Combine(File("back"), "上传.txt")));
                // A rejected login must surface as a WebException.
                Assert.Catch<WebException>(() => new FTPClient("127.0.0.1:18321", "up", "wrong").Upload(local));
            }
            finally
            {
                ftp.Kill();
            }
        }

        [Test]
        public void OneLineElementsReadApartAndAPostSendsItsReferer()
        {
            // The unquoted attribute still reads. InnerText joins the text of nested elements.
            var div = HttpElement.GetElementFromHtmlText("<div id=main>甲<b>乙</b>丙</div>", "div")[0];
            Assert.AreEqual("main 甲乙丙", div.GetAttribute("id") + " " + div.InnerText);
            var links = HttpElement.GetElementFromHtmlText("<li><a href=\"/1\">一</a> <a href=\"/2\">二</a></li>", "a", a => true);
            Assert.AreEqual("/1 一,/2 二", string.Join(",", links.Select(a => a.GetAttribute("href") + " " + a.InnerText)));
            // Script and style contents are dropped from the text.
            Assert.AreEqual("甲乙", HttpElement.GetInnerText("甲<script type=\"text/javascript\">var a;</script><style type=\"text/css\">b{}</style>乙"));
            // An empty tag name matches every element, and the predicate alone selects.
            Assert.AreEqual("b", string.Join(",", HttpElement.GetElementFromHtmlText("<i>一</i><b>二</b>", "", e => e.TagName == "b").Select(e => e.TagName)), "any tag, as the predicate picks");

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18374/");
            listener.Start();
            string referer = null, posted = null;
            // Serves one request. If Close runs first, GetContext throws, and the catch ends the
            // thread quietly.
            var server = new System.Threading.Thread(() =>
            {
                try
                {
                    var context = listener.GetContext();
                    referer = context.Request.Headers["Referer"];
                    using (var reader = new StreamReader(context.Request.InputStream))
                        posted = reader.ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes("ok");
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The listener closed with no request.
                }
            });
            server.Start();
            // A WebProxy with no address means a direct connection, so an earlier test's proxy
            // cannot catch the request.
            WebRequest.DefaultWebProxy = new WebProxy();
            var browser = new HttpBrowser();
            // The second argument is a header line, sent as "Name:value".
            browser.PostDataToUrl("http://127.0.0.1:18374/post", "Referer:http://www.example.com/search?q=1", "a=1");
            // Waits at most 30 s. Close then unblocks a GetContext that got no request, so the
            // untimed Join cannot hang.
            bool answered = server.Join(30000);
            listener.Close();
            server.Join();
            WebRequest.DefaultWebProxy = null;
            // The browser's document source is the failure message, showing what came back.
            Assert.IsTrue(answered, browser.DocumentSource);
            Assert.AreEqual("ok http://www.example.com/search?q=1 a=1", string.Join(" ", browser.DocumentSource, referer, posted));
        }

        [Test]
        public void ConfigurationReadsThroughIndirectionAndSavesSetValues()
        {
            string config = File("tc.config");
            System.IO.File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings>"
                + "<add key=\"Port\" value=\"#{DefaultPort}\" /><add key=\"DefaultPort\" value=\"8080\" /><add key=\"Name\" value=\"a\" /></appSettings></configuration>");
            var settings = new TCConfiguration(config);
            // "#{DefaultPort}" resolves through another key to 8080. The key is trimmed before
            // lookup.
            Assert.AreEqual(8080, settings.GetInt(" Port "));
            settings.SetValue("Name", "营销");
            // A new instance reads the file again, so this proves SetValue wrote it to disk.
            Assert.AreEqual("营销", new TCConfiguration(config).GetString("Name"));
            Assert.Throws<ApplicationException>(() => settings.GetString("Missing"));
        }

        [Test]
        public void AFolderZipsAndUnzipsToEqualFiles()
        {
            string folder = File("zip-src");
            Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(Path.Combine(folder, "a.txt"), "甲");
            // 10000 bytes cycling 0–255, so the round trip covers every byte value.
            System.IO.File.WriteAllBytes(Path.Combine(folder, "b.bin"), Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray());
            Zip.ZipFiles(Directory.GetFiles(folder).ToList(), File("all.zip"));
            Zip.UpZipFiles(File("all.zip"), File("zip-out"));
            foreach (string path in Directory.GetFiles(folder))
                CollectionAssert.AreEqual(System.IO.File.ReadAllBytes(path), System.IO.File.ReadAllBytes(Path.Combine(File("zip-out"), Path.GetFileName(path))));
            Zip.ZipFile(Path.Combine(folder, "a.txt"), File("one.zip"));
            Zip.UnZipFile(File("one.zip"), File("one.txt"));
            Assert.AreEqual("甲", System.IO.File.ReadAllText(File("one.txt")));
        }

        private static DailySchedule Daily(DateTime begin)
        {
            return new DailySchedule(new ScheduleSetting { EnableRepeat = true, RepeatDaily = new RepeatUnit(RepeatUnit.UnitType.Day, 1), BeginTime = begin, EndTime = begin.AddYears(1) });
        }

        [Test]
        public void SchedulesAreListedByTheirNextRun()
        {
            // Two days ahead, so every first run lies in the future: 07:30, 08:00 and 09:00.
            DateTime begin = DateTime.Today.AddDays(2).AddHours(8);
            var schedule = Daily(begin);
            schedule.MoveNext();
            var list = new ScheduleList();
            var later = Daily(begin.AddHours(1));
            later.MoveNext();
            var earlier = Daily(begin.AddMinutes(-30));
            earlier.MoveNext();
            list.Add(later);
            list.Add(schedule);
            list.Add(earlier);
            // The list is ordered by next run, not by insertion.
            CollectionAssert.AreEqual(new ISchedule[] { earlier, schedule, later }, list);
        }

        [Test]
        public void SchedulesFireFromATimeOfDayAndStopAtTheirEndOrCount()
        {
            DateTime now = DateTime.Now;
            // Time of day zero is already past today, so the first run is due at once.
            // PeriodNumber 2 allows two runs.
            var daily = new DailySchedule(TimeSpan.Zero) { PeriodNumber = 2 };
            daily.MoveNext();
            Assert.That(daily.NextPeriodStartTime, Is.InRange(now, now.AddSeconds(3)), "today's time has passed: at once");
            daily.MoveNext();
            Assert.AreEqual(daily.Setting.BeginTime.AddDays(1).Date, daily.NextPeriodStartTime.Date);
            daily.MoveNext();
            // After the last allowed run, the next start becomes DateTime.MaxValue.
            Assert.AreEqual(DateTime.MaxValue, daily.NextPeriodStartTime, "after its two runs");

            DateTime begin = now.AddHours(1);
            // The end falls 2.5 s after begin, so runs come at +0, +1 and +2. The +3 run is past
            // the end and yields MaxValue, which then stays.
            var everySecond = new DailySchedule(new ScheduleSetting { EnableRepeat = true, RepeatDaily = new RepeatUnit(RepeatUnit.UnitType.Second, 1), BeginTime = begin, EndTime = begin.AddSeconds(2.5) });
            var runs = Enumerable.Range(0, 5).Select(i => { everySecond.MoveNext(); return everySecond.NextPeriodStartTime; }).ToArray();
            CollectionAssert.AreEqual(new[] { begin, begin.AddSeconds(1), begin.AddSeconds(2), DateTime.MaxValue, DateTime.MaxValue }, runs);
        }

        [Test]
        public void TheMessagePanelUpdatesAMessageAndHidesItsHeaderAndTimeColumn()
        {
            using (var panel = new WorkProcessMessageListPanel())
            {
                // Reads the private list field to check its rows.
                var list = TestSetup.Field<SortListView>(panel, "lvMessage");
                var message = new WorkProcessMessage("发送中", WorkProcessState.Ready);
                panel.AddMessage(new WorkProcessMessage("其它"));
                panel.AddMessage(message);
                message.Message = "已发送";
                panel.UpdateMessage(message);
                // Column 2 holds the text. Two rows mean UpdateMessage replaced the row rather
                // than adding one.
                Assert.AreEqual("其它|已发送", list.Items[0].SubItems[2].Text + "|" + list.Items[1].SubItems[2].Text);
                panel.ShowHeader = false;
                panel.ShowTimeColumn = false;
                Assert.IsFalse(panel.ShowHeader || panel.ShowTimeColumn);
                Assert.AreEqual(ColumnHeaderStyle.None, list.HeaderStyle);
                // The hidden time column keeps its place at index 1 with width 0.
                Assert.AreEqual(0, list.Columns[1].Width);
            }
        }

        [Test]
        public void EachPredicateKeepsTheMatchingItems()
        {
            // Keeps items where actual >= expected, with expected 3.
            var numbers = new PredicateTemplate<int>((expect, actual) => actual >= expect, 3);
            CollectionAssert.AreEqual(new[] { 3, 5 }, new List<int> { 1, 3, 5 }.FindAll(numbers.Predicate));
            // With no compare function, the predicate falls back to equality.
            Assert.IsTrue(new PredicateTemplate<string>(null, "a").Predicate("a"));

            var text = new PredicateString("abc") { IgnoreCase = true };
            CollectionAssert.AreEqual(new[] { "ABC", "abc" }, new List<string> { "ABC", "abd", "abc" }.FindAll(text.Predicate));
            text = new PredicateString("abc") { Precompiler = s => s.Trim() };
            // Precompiler changes only the candidate, and the comparison stays case-sensitive, so
            // "ABC" is dropped.
            CollectionAssert.AreEqual(new[] { " abc " }, new List<string> { " abc ", "ABC" }.FindAll(text.Predicate));

            var pairs = new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("a", 1), new KeyValuePair<string, int>("a", 2), new KeyValuePair<string, int>("b", 1) };
            // By default only keys are compared (2 matches). Passing true also compares values (1
            // match).
            Assert.AreEqual(2, pairs.FindAll(new PredicateKeyValuePair<string, int>(new KeyValuePair<string, int>("a", 1)).Predicate).Count);
            Assert.AreEqual(1, pairs.FindAll(new PredicateKeyValuePair<string, int>(new KeyValuePair<string, int>("a", 1), true).Predicate).Count);
            // Custom functions: the key matches without case, and any value passes, so both "a"
            // pairs match.
            var anyValue = new PredicateKeyValuePair<string, int>(new KeyValuePair<string, int>("A", 0), true) { CompareKeyFunction = (e, a) => string.Equals(e, a, StringComparison.OrdinalIgnoreCase), CompareValueFunction = (e, a) => true };
            Assert.AreEqual(2, pairs.FindAll(anyValue.Predicate).Count);
        }

        [Test]
        public void DateConditionEnablesItsEndDateOnlyBetweenTwoDates()
        {
            using (var condition = new DateCondition())
            {
                foreach (CompareOperator op in Enum.GetValues(typeof(CompareOperator)))
                {
                    condition.Operator = op;
                    Assert.AreEqual(op == CompareOperator.Between, condition.dtEnd.Enabled);
                }
            }
        }

        [Test]
        public void Ucs4DecodersReadBothByteOrdersAndAttributesTheirDefault()
        {
            string text = "A中😀";
            // Without a BOM, each of the three characters takes 4 bytes (12 in all). The emoji
            // decodes to a surrogate pair, giving 4 chars.
            byte[] big = new UTF32Encoding(true, false).GetBytes(text), little = new UTF32Encoding(false, false).GetBytes(text);
            foreach (var pair in new[] { Tuple.Create((Decoder)new Ucs4DecoderBigEngian(), big), Tuple.Create((Decoder)new Ucs4DecoderLittleEndian(), little) })
            {
                var chars = new char[8];
                // Splitting at byte 6 cuts "中" in half. The decoder must carry the partial bytes
                // into the second call.
                int n = pair.Item1.GetChars(pair.Item2, 0, 6, chars, 0);
                n += pair.Item1.GetChars(pair.Item2, 6, pair.Item2.Length - 6, chars, n);
                Assert.AreEqual(text, new string(chars, 0, n));
            }

            var attribute = new SelbeDor.Web.Sgml.Attribute();
            // With a null value, Value falls back to the DTD default and IsDefault is true.
            attribute.Reset("align", null, '"');
            attribute.DtdType = new AttDef("align") { Default = "left" };
            Assert.AreEqual("left", attribute.Value);
            Assert.IsTrue(attribute.IsDefault);
            attribute.Reset("align", "right", '\'');
            Assert.AreEqual("right", attribute.Value);
            Assert.IsFalse(attribute.IsDefault);
        }

        [Test]
        public void SettingsComeFromTheRegistryAndHistoryFiles()
        {
            Registry.SetValue(@"HKEY_CURRENT_USER\software\microsoft\windows\currentversion\explorer\shell folders", "Personal", "/home/docs");
            Assert.AreEqual("/home/docs", new SystemPaths().MyDocuments());
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\SelbeDor\Test"))
                key.SetValue("Count", "7");
            Assert.AreEqual(7, RegistTable.GetIntValue(@"SOFTWARE\SelbeDor\Test", "Count", 0));
            // A missing value returns the given default.
            Assert.AreEqual(3, RegistTable.GetIntValue(@"SOFTWARE\SelbeDor\Test", "None", 3));

            var history = new AutoCompleteStringCollection { "关键词", "b2b" };
            AutoComplete.SaveHistoryToFile(history, File("history.txt"));
            CollectionAssert.AreEqual(history, AutoComplete.LoadHistoryFromFile(File("history.txt")));
            // A missing history file yields an empty collection, not an exception.
            Assert.AreEqual(0, AutoComplete.LoadHistoryFromFile(File("none.txt")).Count);
        }

        [Test]
        public void AnImageTwoPixelsNarrowerThanItsPatternIsPadded()
        {
            string file = File("mask.png");
            using (var image = new System.Drawing.Bitmap(2, 8))
            {
                using (var g = System.Drawing.Graphics.FromImage(image))
                    g.Clear(System.Drawing.Color.White);
                image.SetPixel(0, 6, System.Drawing.Color.Black);
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            Assert.AreEqual("aXcd", Converter.GetStringByMask(file, "abcd", '?'));
        }

        [Test]
        public void AListThatScrollsItselfTakesItemsBeforeItIsShown()
        {
            using (var list = new AutoScrollListView())
            {
                // AddEx must work before the list's window handle exists.
                list.AddEx(new ListViewItem("一"));
                Assert.AreEqual(1, list.Items.Count);
            }
        }

        [Test]
        public void NamesPhonesAndTextHelpersWork()
        {
            Assert.AreEqual(3, ChineseName.RandomName().Length);
            var phone = PhoneNumber.Parse("+086-0571-88886666");
            Assert.AreEqual("0571", phone.CityCode);
            Assert.AreEqual("88886666", phone.LocalCode);
            // The dashed local parts are joined, and the trailing group becomes InnerCode.
            phone = PhoneNumber.Parse("+086-0571-888-6666-12");
            Assert.AreEqual("0571 8886666 12", phone.CityCode + " " + phone.LocalCode + " " + phone.InnerCode, "the dashed local number");
            Assert.AreEqual("0571 8886666", PhoneNumber.Parse("+086-0571-8886666").CityCode + " " + PhoneNumber.Parse("+086-0571-8886666").LocalCode, "seven digits");
            Assert.AreEqual("营销助手", WinApi.DecodeBase64(WinApi.EncodeBase64("营销助手")));

            var items = new[] { "10", "9", "x" }.Select(n => new ListViewItem(n)).ToArray();
            Array.Sort(items, new ListViewItemComparerByInt { SortInfo = new ListViewColumnSortInfo(SortOrder.Ascending, 0) });
            // Numeric comparison puts 9 before 10, and non-numeric "x" sorts first.
            CollectionAssert.AreEqual(new[] { "x", "9", "10" }, items.Select(i => i.Text).ToArray());
        }
    }
}
