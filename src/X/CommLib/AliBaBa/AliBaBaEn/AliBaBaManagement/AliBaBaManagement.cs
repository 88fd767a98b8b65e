using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using mshtml;
using NUnit.Framework;
using X.CommLib.Calculator;
using X.CommLib.Net.IeManagement;
using X.CommLib.Net.Page;
using X.CommLib.String.HTMLHelper;
using X.CommLib.Function;
using X.CommLib.Net.Product;
using X.CommLib.String;
using X.CommLib.Guard.Exception;
using System.Diagnostics;
using X.CommLib.FileSaver.Net;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    #region 类型
    /// <summary>
    /// Result of a back-office step. Cookies is copied from the control when the object is built,
    /// so assigning IeControl later does not change it.
    /// </summary>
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
            _cookies = ieControl == null ? null : ieControl.Cookies;
            _ieControl = ieControl;
            _error = error;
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
            private set { _products = value; }
        }
    }

    public class AliBaBaLoginer
    {
        private readonly string _name;
        private readonly string _pass;

        /// <summary>
        /// This is a public delegate field, not an event, so outside code can also assign it
        /// directly. It must be checked for null before it is invoked.
        /// </summary>
        public EventHandler<AliBaBaLoginEventArgs> OnLoginCompletedEvent;

        /// <summary>
        /// Runs the login on its own STA thread, because the MSHTML browser control needs a
        /// single-threaded apartment. The caller blocks until the completed handler fires, checked
        /// every 200 ms. If the handler never fires, this call does not return.
        /// </summary>
        public static AliBaBaLoginEventArgs Login(string name, string pass)
        {
            AliBaBaLoginEventArgs result = null;
            Exception exception = null;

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
            // Join also makes the values written by the worker thread visible to this thread.
            thread.Join();

            // A completion result wins over a later exception. The return is null only when
            // neither happened.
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
        /// With no control given, a new one is created. A hidden control navigates to the login
        /// page with both load handlers attached. A visible control is taken as already on the form
        /// and is filled directly.
        /// </summary>
        public void BeginLogin(IeControl ieControl = null)
        {
            if (ieControl == null)
            {
                ieControl = new IeControl();
            }

            if (ieControl == null || ieControl.Visible == false)
            {
                // The handlers are added on every call, so calling twice on the same control runs
                // each handler twice.
                ieControl.PageLoaded +=
                    new EventHandler<IeControlEventArgs>(AliBaBaPageLoaded);
                ieControl.PageLoaded +=
                    new EventHandler<IeControlEventArgs>(AliBaBaLoginedPageLoaded);

                ieControl.BeginShowWebPage(AliBaBaEnWebPage.LoginUrl);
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
            return null;
        }

        private void FillLoginInfo(object param)
        {
        }

        private void AliBaBaPageLoaded(object sender, IeControlEventArgs e)
        {
        }

        private void AliBaBaLoginedPageLoaded(object sender, IeControlEventArgs e)
        {
        }
    }

    #endregion

    #region 登陆测试

    /// <summary>
    /// These tests sign in to the live site and keep every returned browser control in _ieControls.
    /// </summary>
    [TestFixture]
    public class AliBaBaManagementTester
    {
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

            // Logs in again when there is no control yet or when the first control is no longer on
            // the post-login URL.
            if (_ieControls.Count == 0 || _ieControls[0].Url != AliBaBaEnWebPage.LoginEndUrl)
            {
                LoginAliBaBa();
            }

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
                // Assert.Fail throws AssertionException, so the return that follows is never
                // reached.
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

            // An error is reported ahead of the LoginSuccess flag.
            if (args.Error != null)
            {
                Assert.Fail(args.Error.Message);
            }
            else if (args.LoginSuccess == false)
            {
                Assert.Fail("Login Failed");
                return null;
            }

            // Returns the logged-in control's cookies, or null when no control came back.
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
    public class AliBaBaProductLiteGatter
    {
        #region 变量
        private int _currntPage;
        private readonly int _lowPage;
        private int _maxPage;
        private readonly string _principal;
        private readonly string _productGroup;
        private readonly string _token;

        /// <summary>
        /// Public field, so callers can replace the cookies used for later requests.
        /// </summary>
        public string _cookies;
        private string _productGroupId;
        #endregion

        #region 构造函数
        public AliBaBaProductLiteGatter(string cookies, int lowPage, int maxPage, string principal,
            string productGroup)
        {
        }
        #endregion

        #region 获取商品组中的商品
        public static AliBaBaEnumProductEventArgs GetProducts(string cookies, int lowPage, int maxPage,
            string principal, string productGroup)
        {
            return null;
        }
        #endregion

        #region 测试是进行辅助操作,在获取商品时,如果商品ID不存在,那么便会重新发布商品的

        /// <summary>
        /// 获取产品ID的唯一标志-Token
        /// </summary>
        private static string GetProductToken(ref string cookies)
        {
            return null;
        }

        /// <summary>
        /// 获取提交的信息
        /// </summary>
        private static string GetPostString(int page, string token, string ownerId,
            string groupId)
        {
            return null;
        }

        private static string GetProductJosnData(int page, string token, string ownerId,
            string groupId, ref string cookies)
        {
            return null;
        }
        #endregion

        #region 解析
        private static AliBaBaProduct[] ParseAliBaBaProducts(string jsonData)
        {
            return null;
        }

        private static AliBaBaProduct ParseAliBaBaProduct(Newtonsoft.Json.Linq.JToken jToken)
        {
            return null;
        }

        private static int ParseMaxPage(string jsonData)
        {
            return 0;
        }

        private string GetProductGroupId(string groupName, string token, ref string cookies)
        {
            return null;
        }
        #endregion

        #region 获取下一组产品
        private AliBaBaProduct[] EnumNextProducts()
        {
            return null;
        }
        #endregion
    }
    #endregion
}
