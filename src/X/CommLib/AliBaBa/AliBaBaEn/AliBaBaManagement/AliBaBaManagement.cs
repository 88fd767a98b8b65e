/*
 * Signs in to the English Alibaba site by driving an IeControl, then reads the signed-in seller's
 * product list. AliBaBaLoginer.Login runs the sign-in on its own STA thread. BeginLogin opens the
 * login page, the DocumentCompleted handlers fill and submit the form, and reaching LoginEndUrl
 * raises OnLoginCompletedEvent. The cookies from that control feed AliBaBaProductLiteGatter. It
 * reads a _csrf_token from the product list page, optionally looks up a group id, and pages
 * through a JSON list until maxPage or the reported last page. AliBaBaProcessEventArgs and its
 * subclasses carry each step's message, control, cookies and error, and the NUnit fixture drives
 * both flows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using mshtml;
using NUnit.Framework;
using X.CommLib.Calculator;
using X.CommLib.Net.IeManagement;
using X.CommLib.Net.Page;
using X.CommLib.Function;
using X.CommLib.Net.Product;
using X.CommLib.Guard.Exception;
using System.Diagnostics;
using X.CommLib.FileSaver.Net;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    #region 类型
    public class AliBaBaProcessEventArgs : EventArgs
    {
        private string _cookies;
        private IeControl _ieControl;
        private Exception _error;

        public string Cookies
        {
            get { return _cookies; }
        }

        public string Message { get; set; }

        public IeControl IeControl
        {
            get { return _ieControl; }
            set { _ieControl = value; }
        }

        public Exception Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public AliBaBaProcessEventArgs(string message, IeControl ieControl = null, Exception error = null)
        {
            Message = message;
            // The cookie string is read once, here. Later changes to the control's cookies do not
            // show in Cookies, although IeControl still returns the live control.
            _cookies = ieControl == null ? null : ieControl.Cookies;
            _ieControl = ieControl;
            _error = error;
        }

        public AliBaBaProcessEventArgs(IeControl ieControl) : this(null, ieControl)
        {
        }

        /// <summary>
        /// The step ended on a page, without an error.
        /// </summary>
        public bool Succeed
        {
            get { return _error == null && _ieControl != null; }
        }

        /// <summary>
        /// Raises the handler with these args, the control as sender.
        /// </summary>
        public void Send<T>(EventHandler<T> handler) where T : AliBaBaProcessEventArgs
        {
            // The cast throws InvalidCastException when this instance is not a T. Nothing happens
            // when handler is null.
            if (handler != null) handler(_ieControl, (T)this);
        }
    }

    public partial class AliBaBaLoginEventArgs : AliBaBaProcessEventArgs
    {
        private bool _loginSuccess;
        private DateTime _workTime;

        public bool LoginSuccess
        {
            get { return _loginSuccess; }
            set { _loginSuccess = value; }
        }

        public DateTime WorkTime
        {
            get { return _workTime; }
            set { _workTime = value; }
        }
    }

    public partial class AliBaBaEnumProductEventArgs : AliBaBaProcessEventArgs
    {
        private AliBaBaProduct[] _products;

        public AliBaBaProduct[] Products
        {
            get { return _products; }
            internal set { _products = value; }
        }
    }

    public class AliBaBaLoginer
    {
        private readonly string _name;
        private readonly string _pass;

        /// <summary>
        /// This is a public delegate field rather than an event, so callers can also assign or
        /// invoke it directly. LoginCompleted invokes it with each reported outcome.
        /// </summary>
        public EventHandler<AliBaBaLoginEventArgs> OnLoginCompletedEvent;

        /// <summary>
        /// Blocks the caller until the worker thread ends. The result is the first completion the
        /// handler saw, or else args built from an exception thrown on the worker. It is null only
        /// if neither happened.
        /// </summary>
        public static AliBaBaLoginEventArgs Login(string name, string pass)
        {
            AliBaBaLoginEventArgs result = null;
            Exception exception = null;

            // result, finished and exception are captured by the lambdas. They are written on the
            // worker thread and read here only after Join has returned.
            Thread thread = new Thread(() =>
            {
                try
                {
                    AliBaBaLoginer loginer = new AliBaBaLoginer(name, pass);
                    bool finished = false;
                    loginer.OnLoginCompletedEvent += (sender, e) =>
                    {
                        result = e;
                        finished = true;
                    };

                    loginer.BeginLogin();

                    // Polls every 200 ms until the completion handler sets finished. The thread
                    // does not leave this loop without a reported outcome or an exception.
                    while (!finished)
                    {
                        Thread.Sleep(200);
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            // A completion that arrived before an exception wins over the exception.
            if (result == null && exception != null)
            {
                result = new AliBaBaLoginEventArgs(exception.Message, null, exception);
            }

            return result;
        }

        public AliBaBaLoginer(string name, string pass)
        {
            _name = name;
            _pass = pass;
        }

        private void LoginCompleted(bool loginSuccess, string message, IeControl ieControl,
            Exception error = null)
        {
            // WorkTime is the local time when the outcome was reported, not when the sign-in
            // began.
            DateTime workTime = DateTime.Now;

            AliBaBaLoginEventArgs e = new AliBaBaLoginEventArgs(message, ieControl, error);
            e.LoginSuccess = loginSuccess;
            e.WorkTime = workTime;

            if (OnLoginCompletedEvent != null)
            {
                OnLoginCompletedEvent(this, e);
            }
        }

        /// <summary>
        /// Without a control, a new one is created. A control that is not visible is sent to
        /// LoginUrl with both page handlers attached. A visible control is filled at once, so it
        /// must already show the sign-in form.
        /// </summary>
        public void BeginLogin(IeControl ieControl = null)
        {
            if (ieControl == null)
            {
                ieControl = new IeControl();
            }

            if (ieControl == null || ieControl.Visible == false)
            {
                ieControl.DocumentCompleted +=
                    new EventHandler<IeControlEventArgs>(AliBaBaPageLoaded);
                ieControl.DocumentCompleted +=
                    new EventHandler<IeControlEventArgs>(AliBaBaLoginedPageLoaded);

                ieControl.Naviagte(AliBaBaEnWebPage.LoginUrl);
            }
            else
            {
                FillLoginInfo(ieControl);
            }
        }

        private static IHTMLInputElement GetUserNameInputElement(IeControl ieControl)
        {
            return GetInputElement(ieControl, AliBaBaEnWebPage.LoginForm_UserNameElementName);
        }

        private static IHTMLInputElement GetInputElement(IeControl ieControl, string elementName)
        {
            return IeControl.GetElementByName(ieControl.IWindows2, elementName) as IHTMLInputElement;
        }

        /// <summary>
        /// Types the name and password into the sign-in form and sends it; param is the control.
        /// </summary>
        private void FillLoginInfo(object param)
        {
            var ieControl = (IeControl)param;
            var userName = GetUserNameInputElement(ieControl);
            var password = GetInputElement(ieControl, AliBaBaEnWebPage.LoginForm_PasswordElementName);
            if (userName == null || password == null)
            {
                // When either input is missing, the sign-in ends as failed and the message names
                // the page the control was on.
                LoginCompleted(false, "登录失败,找不到登录框:" + ieControl.Url, ieControl);
                return;
            }
            userName.value = _name;
            password.value = _pass;
            // Submitting the form that owns the name field makes the control load the next page,
            // which AliBaBaLoginedPageLoaded watches for.
            userName.form.submit();
        }

        /// <summary>
        /// The sign-in page: fills it; a page that could not be read ends the sign-in.
        /// </summary>
        private void AliBaBaPageLoaded(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            // This covers a navigation error, a time-out args object, or the message "超时". Both
            // handlers are detached, so no later page can report a second outcome.
            if (e is IeNavigationErrorEventArgs || e is IeNavigationTimeOutEventArgs || e.Message == "超时")
            {
                ieControl.DocumentCompleted -= AliBaBaPageLoaded;
                ieControl.DocumentCompleted -= AliBaBaLoginedPageLoaded;
                LoginCompleted(false, "登录失败," + e.Message + ":" + e.Url, ieControl);
            }
            else if (e.Url != null && e.Url.StartsWith(AliBaBaEnWebPage.LoginUrl))
            {
                // This handler is detached before filling, so a later page under LoginUrl, such as
                // the one the submit loads, is not filled again.
                ieControl.DocumentCompleted -= AliBaBaPageLoaded;
                FillLoginInfo(ieControl);
            }
        }

        /// <summary>
        /// The page after signing in ends the sign-in with success.
        /// </summary>
        private void AliBaBaLoginedPageLoaded(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            // Success is decided only by the URL starting with LoginEndUrl. Until such a page
            // loads, this handler stays attached and reports nothing.
            if (e.Url != null && e.Url.StartsWith(AliBaBaEnWebPage.LoginEndUrl))
            {
                ieControl.DocumentCompleted -= AliBaBaLoginedPageLoaded;
                LoginCompleted(true, "登录成功", ieControl);
            }
        }
    }

    #endregion

    #region 登陆测试

    /// <summary>
    /// NUnit fixture that signs in with fixed test credentials and lists products with the
    /// signed-in control's cookies. Its setup and teardown hooks do nothing.
    /// </summary>
    [TestFixture]
    public class AliBaBaManagementTester
    {
        /// <summary>
        /// Controls from each successful sign-in, kept so that later calls can reuse the first one.
        /// </summary>
        private readonly List<IeControl> _ieControls = new List<IeControl>();

        #region 每个测试案例的初始化和清理

        [SetUp]
        private void Init()
        {
        }

        [TearDown]
        private void Release()
        {
        }

        [TestFixtureSetUp]
        private void GlobalInit()
        {
        }

        [TestFixtureTearDown]
        private void GlobalRelease()
        {
        }
        #endregion

        #region 辅助方法

        private AliBaBaProduct[] GetAliBaBaProducts()
        {
            AliBaBaEnumProductEventArgs args;

            // Signs in again when no control is stored, or when the first one's Url is not exactly
            // LoginEndUrl. This is a whole-string comparison, unlike the prefix test used during
            // sign-in.
            if (_ieControls.Count == 0 || _ieControls[0].Url != AliBaBaEnWebPage.LoginEndUrl)
            {
                LoginAliBaBa();
            }

            // Extra name=value pairs are appended to the control's cookie string. Pages 1 to 2 are
            // read with no group.
            args = AliBaBaProductLiteGatter.GetProducts(
                _ieControls[0].Cookies + "onetrust-token=<token>;alicnweb=<value>",
                1, 2, "demo_user", "");

            Debug.WriteLine(args.Message, GetType().Name);
            return args.Products;
        }

        public string LoginAliBaBa()
        {
            AliBaBaLoginEventArgs args;
            string message;

            args = AliBaBaLoginer.Login("demo_user", "<password>");

            if (args == null)
            {
                // Assert.Fail throws an AssertionException, so the test ends here.
                Assert.Fail("Login failed, because return nothing");
                return null;
            }

            message = "Message : " + args.Message;

            if (args.IeControl != null)
            {
                _ieControls.Add(args.IeControl);

                message += Environment.NewLine;
                message += "IeControl Url : " + args.IeControl.Url;
            }

            Debug.WriteLine(message, GetType().Name);

            if (args.Error != null)
            {
                Assert.Fail(args.Error.Message);
            }
            else if (args.LoginSuccess == false)
            {
                Assert.Fail("Login Failed");
                return null;
            }

            // Cookies of the signed-in control, or null when the sign-in returned no control.
            return args.IeControl == null ? null : args.IeControl.Cookies;
        }
        #endregion

        #region 测试方法

        /// <summary>
        /// 测试阿里巴巴登陆
        /// </summary>
        [Test]
        public void TestAliBaBaLogin()
        {
            LoginAliBaBa();
        }

        /// <summary>
        /// 测试获取商品数据
        /// </summary>
        [Test]
        public void TestGetAliBaBaProducts()
        {
            AliBaBaProduct[] products;
            products = GetAliBaBaProducts();
        }

        [Test]
        public void TestPostAliBaBaProduct()
        {

        }

        #endregion
    }
    #endregion

    #region 使用最简化的方式获取商品
    /// <summary>
    /// Pages through the signed-in seller's product list. The constructor already makes one or two
    /// requests, and it throws when the token or the named group cannot be found. After that, each
    /// EnumNextProducts call fetches one page.
    /// </summary>
    public class AliBaBaProductLiteGatter
    {
        #region 变量
        /// <summary>
        /// The last page fetched. It starts one below _lowPage, because EnumNextProducts increments
        /// it before each request.
        /// </summary>
        private int _currntPage;
        private readonly int _lowPage;
        /// <summary>
        /// The upper page limit. After each fetch it is lowered to the list's reported totalPage.
        /// </summary>
        private int _maxPage;
        private readonly string _principal;
        private readonly string _productGroup;
        private readonly string _token;

        /// <summary>
        /// Every request passes this by ref, so cookies the site sets carry over to the next
        /// request.
        /// </summary>
        public string _cookies;
        private string _productGroupId;
        #endregion

        #region 构造函数
        /// <summary>
        /// Reads the back office's token (and the group's id) with the signed-in cookies.
        /// </summary>
        public AliBaBaProductLiteGatter(string cookies, int lowPage, int maxPage, string principal,
            string productGroup)
        {
            _cookies = cookies;
            // A lowPage below 1 becomes 1; for example 0 or -5 both start at page 1.
            _lowPage = lowPage < 1 ? 1 : lowPage;
            _maxPage = maxPage;
            _currntPage = _lowPage - 1;
            _principal = principal;
            _productGroup = productGroup;
            _token = GetProductToken(ref _cookies);
            // With no group named, the id is "", so the request sends an empty groupId.
            _productGroupId = string.IsNullOrEmpty(productGroup) ? "" : GetProductGroupId(productGroup, _token, ref _cookies);
        }
        #endregion

        #region 获取商品组中的商品
        /// <summary>
        /// The principal's products (of the group, when one is named) on pages lowPage to maxPage.
        /// </summary>
        public static AliBaBaEnumProductEventArgs GetProducts(string cookies, int lowPage, int maxPage,
            string principal, string productGroup)
        {
            var products = new List<AliBaBaProduct>();
            try
            {
                // Creating the gatter is inside the try, so a failed token or group lookup also
                // ends up in the error args.
                var gatter = new AliBaBaProductLiteGatter(cookies, lowPage, maxPage, principal, productGroup);
                AliBaBaProduct[] page;
                while ((page = gatter.EnumNextProducts()) != null)
                {
                    products.AddRange(page);
                }
                return new AliBaBaEnumProductEventArgs(null) { Message = "产品浏览完成!", Products = products.ToArray() };
            }
            catch (Exception ex)
            {
                // Pages read before the failure are still returned, alongside the error.
                return new AliBaBaEnumProductEventArgs(null) { Message = "产品浏览失败," + ex.Message, Products = products.ToArray(), Error = ex };
            }
        }
        #endregion

        #region 测试是进行辅助操作,在获取商品时,如果商品ID不存在,那么便会重新发布商品的

        /// <summary>
        /// The form token of the product list page; the page needs the signed-in cookies.
        /// </summary>
        private static string GetProductToken(ref string cookies)
        {
            // A null page becomes "", so it fails the match and raises the "not logged in"
            // exception below instead of a null error.
            var page = NetPage.Get(AliBaBaPost.ProductListHost, ref cookies);
            var match = System.Text.RegularExpressions.Regex.Match(page ?? "", "name=\"_csrf_token\" value=\"(?<token>[^\"]+)\"");
            if (!match.Success) throw new ApplicationException("没有登录,找不到产品列表");
            return match.Groups["token"].Value;
        }

        private static string GetPostString(int page, string token, string ownerId,
            string groupId)
        {
            // For page 3, token "t", owner "u" and no group, this gives
            // "page=3&size=20&_csrf_token=t&ownerMemberId=u&groupId=". Each page asks for 20
            // products.
            return "page=" + page + "&size=20&_csrf_token=" + HttpUtility.UrlEncode(token)
                + "&ownerMemberId=" + HttpUtility.UrlEncode(ownerId) + "&groupId=" + HttpUtility.UrlEncode(groupId);
        }

        private static string GetProductJosnData(int page, string token, string ownerId,
            string groupId, ref string cookies)
        {
            return NetPage.Get("http://hz.productposting.alibaba.com/product/ajax_product_list.do?" + GetPostString(page, token, ownerId, groupId), ref cookies);
        }
        #endregion

        #region 解析
        /// <summary>
        /// The products of the list's JSON: {"totalPage":N,"products":[{"id","subject","model",
        /// "imageUrl","ownerMemberId","groupName","type","gmtModified"}]}.
        /// </summary>
        private static AliBaBaProduct[] ParseAliBaBaProducts(string jsonData)
        {
            var products = Newtonsoft.Json.Linq.JObject.Parse(jsonData)["products"];
            // A reply without "products" yields an empty array rather than null, so GetProducts
            // keeps paging until the page limit stops it.
            return products == null ? new AliBaBaProduct[0] : products.Select(ParseAliBaBaProduct).ToArray();
        }

        private static AliBaBaProduct ParseAliBaBaProduct(Newtonsoft.Json.Linq.JToken jToken)
        {
            // The id is cast to long, so it must be present as a number; the other fields are read
            // as strings.
            return new AliBaBaProduct((long)jToken["id"], (string)jToken["subject"], (string)jToken["model"],
                (string)jToken["imageUrl"], (string)jToken["ownerMemberId"], (string)jToken["groupName"],
                (string)jToken["type"], (string)jToken["gmtModified"]);
        }

        private static int ParseMaxPage(string jsonData)
        {
            return (int)Newtonsoft.Json.Linq.JObject.Parse(jsonData)["totalPage"];
        }

        /// <summary>
        /// The id of the seller's group so named: {"groups":[{"id","name"}]}.
        /// </summary>
        private string GetProductGroupId(string groupName, string token, ref string cookies)
        {
            var json = NetPage.Get("http://hz.productposting.alibaba.com/product/ajax_group_list.do?_csrf_token=" + HttpUtility.UrlEncode(token), ref cookies);
            // The first group whose name equals groupName exactly (case-sensitive) is used.
            var group = Newtonsoft.Json.Linq.JObject.Parse(json)["groups"].FirstOrDefault(g => (string)g["name"] == groupName);
            if (group == null) throw new ApplicationException("没有找到分组:" + groupName);
            return (string)group["id"];
        }
        #endregion

        #region 获取下一组产品
        /// <summary>
        /// The next page's products, or null past maxPage or the list's last page.
        /// </summary>
        private AliBaBaProduct[] EnumNextProducts()
        {
            // With lowPage 1, maxPage 2 and totalPage 1: the first call fetches page 1 and lowers
            // _maxPage to 1. The second call then reaches 2 > 1 and returns null, which ends
            // GetProducts.
            if (++_currntPage > _maxPage) return null;
            var json = GetProductJosnData(_currntPage, _token, _principal, _productGroupId, ref _cookies);
            _maxPage = Math.Min(_maxPage, ParseMaxPage(json));
            return ParseAliBaBaProducts(json);
        }
        #endregion
    }
    #endregion
}
