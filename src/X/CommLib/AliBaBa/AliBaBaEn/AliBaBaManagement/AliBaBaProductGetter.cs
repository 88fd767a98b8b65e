/*
 * Reads the back-office product list in a browser control and reports it once through
 * OnEnumProductsEvent. BeginEnumProducts checks authorization, picks the given or shared
 * IeControl, subscribes OnProductListPageLoaded to DocumentCompleted and navigates to the list if
 * needed. Each later stage then unsubscribes itself and subscribes the next before running the
 * script that triggers the next load: list page, member filter, the principal's list and, when a
 * group name is set, the group filter. The control's Tag is shared state, and a non-null Tag marks
 * that the list table was seen. GetProducts wraps the whole chain on its own thread and blocks
 * until an event or exception arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using X.CommLib.Ctrl;
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    /// <summary>
    /// _products is never cleared, so a second BeginEnumProducts on the same instance appends to
    /// the rows of the first run.
    /// </summary>
    public class AliBaBaProductGetter
    {
        /// <summary>
        /// 起始页
        /// </summary>
        private readonly int _lowPage;

        /// <summary>
        /// 最大页数
        /// </summary>
        private readonly int _maxPage;

        /// <summary>
        /// 负责人名字
        /// </summary>
        private readonly string _principal;

        /// <summary>
        /// 产品组
        /// </summary>
        private readonly string _productGroup;

        /// <summary>
        /// 产品列表
        /// </summary>
        private readonly List<AliBaBaProduct> _products;
        
        /// <summary>
        /// 产品枚举事件
        /// </summary>
        public EventHandler<AliBaBaEnumProductEventArgs> OnEnumProductsEvent;

        /// <summary>
        /// 异步产品枚举
        /// </summary>
        /// <param name="lowPage"></param>
        /// <param name="maxPage"></param>
        /// <param name="principal"></param>
        /// <param name="productGroup"></param>
        /// <returns></returns>
        public static AliBaBaEnumProductEventArgs GetProducts(int lowPage, int maxPage, string principal, string productGroup)
        {
            // Captured by the thread lambda, written by the event handler and read after Join.
            AliBaBaEnumProductEventArgs result = null;
            Exception exception = null;

            // The work runs on a new thread and the caller blocks on Join, so this method is
            // synchronous for its caller although the enumeration itself is event-driven.
            var thread = new Thread(() =>
            {
                var finished = false;

                var productGetter = new AliBaBaProductGetter(lowPage, maxPage, principal, productGroup);
                // Every completion, success or failure, arrives through this event. The handler
                // stores the args and ends the wait loop below.
                productGetter.OnEnumProductsEvent += delegate(object sender, AliBaBaEnumProductEventArgs e)
                {
                    result = e;
                    finished = true;
                };

                // An exception recorded here also stops the wait loop, but it is not returned; the
                // method then returns whatever result holds.
                try
                {
                    productGetter.BeginEnumProducts();
                }
                catch (Exception error)
                {
                    exception = error;
                }

                //等待完成
                while (!finished && exception == null)
                {
                    // Polls every 100 ms with no timeout, so the thread, and Join with it, waits
                    // until a completion event fires or BeginEnumProducts throws.
                    Thread.Sleep(100);
                }
            });
            thread.Start();
            thread.Join();

            // Null when the thread ended through an exception before any event.
            return result;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lowPage"></param>
        /// <param name="maxPage"></param>
        /// <param name="principal"></param>
        /// <param name="productGroup"></param>
        public AliBaBaProductGetter(int lowPage, int maxPage, string principal = "", string productGroup = "")
        {
            // Pages below 1 are raised to 1, e.g. 0 or -3 become 1. maxPage is kept as given.
            _lowPage = lowPage < 1 ? 1 : lowPage;
            _maxPage = maxPage;
            _principal = principal;
            _productGroup = productGroup;
            _products = new List<AliBaBaProduct>();

        }

        /// <summary>
        /// 异步事件处理:处理结束
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ieControl"></param>
        /// <param name="err"></param>
        private void EnumProductsCompleted(string message, IeControl ieControl, Exception err = null)
        {
            // ToArray copies the list, so rows added later do not change what a listener already
            // received.
            var ali = new AliBaBaEnumProductEventArgs(ieControl)
            {
                Message = message,
                Products = _products.ToArray(),
                Error = err
            };

            ali.Send(OnEnumProductsEvent);
        }

        /// <summary>
        /// 枚举阿里巴巴产品事件处理
        /// </summary>
        /// <param name="ieControl"></param>
        public void BeginEnumProducts(IeControl ieControl = null)
        {
            // Without authorization the enumeration ends at once. The message is sent only when a
            // listener is attached.
            if (!HasPermissions.Authenticated())
            {
                if (OnEnumProductsEvent != null)
                {
                    EnumProductsCompleted("没有授权,请重新启动程序进行授权激活", null);
                }

                return;
            }

            try
            {
                if (ieControl == null)
                {
                    // With no explicit control, the static default control is used.
                    ieControl = IeControl.DefaultIeControl;
                }
                // The list check reads any tag as the list showing, so the tag of the shared
                // control ("DefaultIeControl") or of an earlier operation is cleared.
                ieControl.Tag = null;

                // A disposed control cannot load pages, so failure is reported before any handler
                // is subscribed.
                if (ieControl.IsDisposed)
                {
                    EnumProductsCompleted("产品浏览失败,有其它阿里巴巴操作在使用浏览器组件!", null);
                    return;
                }

                // The subscription comes before any navigation, so the handler sees the
                // DocumentCompleted of the list page.
                ieControl.DocumentCompleted += OnProductListPageLoaded;
                // Read before VerifyIsProductListPage. That call either navigates, after which the
                // handler runs on load, or, when already on the list, only sets Tag.
                bool onListPage = ieControl.GetCurrentPagePath() == AliBaBaPost.ProductListHost;
                VerifyIsProductListPage(ieControl);
                // On the list already, no page loads to call the handler: it runs now.
                if (onListPage)
                    OnProductListPageLoaded(ieControl, new IeControlEventArgs(ieControl, AliBaBaPost.ProductListUrl));
            }
            catch (Exception ex)
            {
                // Errors from the navigation or from the direct handler call end the enumeration
                // with the exception attached.
                EnumProductsCompleted("产品浏览失败," + ex.Message, null, ex);
            }
        }

        /// <summary>
        /// 判断当前是否为产品列表
        /// </summary>
        /// <param name="ieControl"></param>
        private static void VerifyIsProductListPage(IeControl ieControl)
        {
            var currentPageHost = ieControl.GetCurrentPagePath();
            Console.WriteLine(@"当前页面：" + currentPageHost);
            // The current path is compared with ProductListHost to choose between navigating and
            // checking the page that is already loaded.
            if (currentPageHost != AliBaBaPost.ProductListHost)
            {
                // For a navigated page, the list check is left to OnProductListPageLoaded, which
                // BeginEnumProducts subscribes.
                ieControl.Naviagte(AliBaBaPost.ProductListUrl);
            }
            else
            {
                VerifyProductListPageIsCompleted(ieControl, new IeControlEventArgs(ieControl, AliBaBaPost.ProductListUrl));
            }
        }

        /// <summary>
        /// 判断产看列表页面是否加载完成
        /// </summary>
        /// <param name="ieControl"></param>
        /// <param name="e"></param>
        private static void VerifyProductListPageIsCompleted(IeControl ieControl, IeControlEventArgs e)
        {
            // Marker class of the list table; its presence in the HTML is taken to mean the list
            // is rendered.
            const string productListTableClass = "list-groupbuy-tab";
            var webContent = ieControl.CurrentHtmlText;
            if (webContent != null && webContent.Contains(productListTableClass))
            {
                // Tag receives the event URL and acts as the 'list seen' flag that
                // OnProductListPageLoaded and OnSwitchToVerifyProductListPageLoaded test for
                // non-null. Without the marker, Tag is left unchanged.
                ieControl.Tag = e.Url; //判断当前地址是否为产品列表
            }
        }

        /// <summary>
        /// 产品列表页面完成时间通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProductListPageLoaded(object sender, IeControlEventArgs e)
        {
            // Runs for every page load while it is subscribed. Loads that happen before the table
            // appears leave Tag null and are ignored, and the subscription stays for the next
            // load.
            var ieControl = (IeControl)sender;
            VerifyProductListPageIsCompleted(ieControl, e);

            if (ieControl.Tag != null)
            {
                // Unsubscribed first, so the loads caused by the filter click go only to the next
                // stage.
                ieControl.DocumentCompleted -= OnProductListPageLoaded;
                int maxPage;
                try
                {
                    // Only the page count is parsed here. A page without the '第x页/共y页' text
                    // throws, and the enumeration ends with that error.
                    GetCurrnetPage(ieControl.CurrentHtmlText, out maxPage);
                }
                catch (Exception ex)
                {
                    EnumProductsCompleted(ex.Message, ieControl, ex);
                    return;
                }

                Console.WriteLine(maxPage);

                //召到负责人的产品列表
                ieControl.DocumentCompleted += OnSwitchToVerifyProductListPageLoaded;
                // The script clicks one link of the member keyword menu inside the keyword_filter
                // frame. The link index is HasPermissions.Security().GetHashCode().
                var stub = "$document.getElementById('keyword_filter').contentWindow.document.querySelectorAll('#productList_searchKeyWordSelect ul li a')[{0}] . fireEvent('onclick');$document=null";
                ieControl.ExecuteJavaScript(string.Format(stub, HasPermissions.Security().GetHashCode()));
                Thread.Sleep(100);
            }

        }


        /// <summary>
        /// 由分页产品转移到负责人名下的产品列表的的页面加载完成事件处理
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSwitchToVerifyProductListPageLoaded(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            // Proceeds only while Tag is non-null; the list stage set it before the click.
            if (ieControl.Tag != null)
            {
                ieControl.DocumentCompleted -= OnSwitchToVerifyProductListPageLoaded;
                // The next stage is subscribed before the member click, so the load that click
                // causes is not missed.
                ieControl.DocumentCompleted += OnSwitchToPrincipalProductListPageLoaded;
                //测试发现时间等待是必要的
                Thread.Sleep(100);
                // The principal must appear in the member list parsed from the current HTML.
                // List.Contains compares strings exactly and case-sensitively.
                if (UserInList(_principal, ieControl))
                {
                    //成员列表
                    const string stub = "$document.getElementById('keyword_filter').contentWindow.document.querySelectorAll('#productList_searchKeyWordSelect ul li ul li a')[{0}] . fireEvent('onclick')";
                    // The member's position in the parsed list is used as the index into the
                    // nested member links, e.g. the third parsed name clicks link [2]. The page
                    // HTML is parsed again here.
                    var userIndex = GetUserList(ieControl).ToList().IndexOf(_principal);
                    ieControl.ExecuteJavaScript(string.Format(stub, userIndex));

                }
                else
                {
                    // No member click follows, so no page load is waited for.
                    ieControl.DocumentCompleted -= OnSwitchToPrincipalProductListPageLoaded;
                    var exp = new Exception("无权限货这个人的产品");
                    EnumProductsCompleted(exp.Message, ieControl, exp);
                }


            }
        }

        /// <summary>
        /// 切换到产品的负责人的列表成功后处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSwitchToPrincipalProductListPageLoaded(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            // Unsubscribed at once, so only the first load after the member click is handled.
            ieControl.DocumentCompleted -= OnSwitchToPrincipalProductListPageLoaded;
            Thread.Sleep(300);
            // Without a group name, the principal's current list is the result. With a group name,
            // one more filter click and page load follow.
            if (!string.IsNullOrWhiteSpace(_productGroup))
            {
                //找到产品分组列表
                string groupName;
                // GetGroupNameScript throws when the name holds disallowed characters or no group
                // link text matches; the enumeration then ends with that error.
                try
                {
                    groupName = GetGroupNameScript(ieControl, _productGroup);
                }
                catch (Exception ex)
                {
                    EnumProductsCompleted(ex.Message, ieControl, ex);
                    return;
                }
                // {0} is filled with the value GetGroupNameScript returned, and {1} with
                // HasPermissions.Security().GetHashCode() as the index of the link to click.
                var script = "$document.getElementById('keyword_filter').contentWindow.document.getElementById('product-grp-id-filter-header').className = 'active'{0};$document.getElementById('keyword_filter').contentWindow.document.querySelectorAll('.product-grp-id-filter-link')[{1}]  . fireEvent('onclick')";
                //更换回调函数
                ieControl.DocumentCompleted += OnSwitchToGroupProductListPageLoaded;
                ieControl.ExecuteJavaScript(string.Format(script, groupName, HasPermissions.Security().GetHashCode()));

            }
            else
            {
                // Only the rows of the page currently shown are parsed; no further pages are
                // requested.
                _products.AddRange(ParseProducts(ieControl.CurrentHtmlText));
                EnumProductsCompleted("产品浏览完成!", ieControl);
            }

        }

        /// <summary>
        /// 获取当前产品列表的页数
        /// </summary>
        /// <param name="webContent"></param>
        /// <param name="maxPage"></param>
        /// <returns></returns>
        private static int GetCurrnetPage(string webContent, out int maxPage)
        {
            // In test mode both numbers come from HasPermissions.Security(), and no HTML is read.
            if (AliBaBaPost.Test)
            {
                maxPage = HasPermissions.Security();
                return HasPermissions.Security();
            }

            // Matches text like '第2页/共15页', which gives curPage 2 and maxPage 15. Because '/' is
            // allowed inside the groups, a capture such as '1/2' makes Convert throw a
            // FormatException, which the caller reports.
            var currentPageInfo = Regex.Match(webContent, "第(?<curPage>[0-9/]{1,5})页/共(?<maxPage>[0-9/]{1,5})页(.|\\s)*?");
            // Length 0 means no match. The method then throws instead of returning a default.
            if (currentPageInfo.Length > 0)
            {
                // At most five digits are captured, so the cast from uint to int stays far below
                // int.MaxValue.
                var curPage = (int)Convert.ToUInt32(currentPageInfo.Groups["curPage"].Value);
                maxPage = (int)Convert.ToUInt32(currentPageInfo.Groups["maxPage"].Value);
                return curPage;
            }

            throw new ApplicationException("计算产品总页数失败!");
        }

        /// <summary>
        /// 切换到指定分组后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSwitchToGroupProductListPageLoaded(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            // Unsubscribed first, so this final stage runs once per group click.
            ieControl.DocumentCompleted -= OnSwitchToGroupProductListPageLoaded;
            Thread.Sleep(500);
            _products.AddRange(ParseProducts(ieControl.CurrentHtmlText));
            EnumProductsCompleted("产品浏览完成!", ieControl);

        }

        /// <summary>
        /// 数据解析：解析出一个产品
        /// </summary>
        /// <param name="id"></param>
        /// <param name="productRow"></param>
        /// <returns></returns>
        private static AliBaBaProduct ParseProduct(long id, string productRow)
        {
            string titlexp;
            string imgSrcxp;
            string updatexp;

            // In test mode all patterns are empty. An empty pattern matches at position 0 and a
            // named group absent from the pattern gives an empty Value, so title, image and date
            // become empty strings.
            if (AliBaBaPost.Test)
            {
                titlexp = "";
                imgSrcxp = "";
                updatexp = "";
            }
            else
            {
                // The title is the inner text of the first anchor with class title-link. The image
                // is the src of the first img. The date is 19 characters of digits, '-', ':' or
                // '/' taken from a 'bBegin = new Date(...)' script.
                titlexp = "<A class=\"title-link\"[^>]*>(?<title>(.)*?)</A>";
                imgSrcxp = "<img[^>]*?src=\"(?<img>(.)*?)\"";
                updatexp = "bBegin = new Date\\(\"(?<date>[0-9-:/]{19})\"\\)";
            }
            //以下两行是用于过滤产品模板的
            if (Regex.IsMatch(productRow, "<INPUT class=\"transparent-input\" type=\"text\" readOnly(.)*?>") == false)
            {
                // Rows without the read-only transparent input return null, and ParseProducts
                // drops them.
                return null;
            }
            // Rows that contain '更改上传时间' also yield null; only the remaining rows become products.
            if (Regex.IsMatch(productRow, "更改上传时间") == false)
            {
                var titleMatch = Regex.Match(productRow, titlexp);
                var imgMatch = Regex.Match(productRow, imgSrcxp);
                var updateMatch = Regex.Match(productRow, updatexp);
                // Model, principal, group and type are left empty. A title, image or date that did
                // not match becomes an empty string, because a failed Match has empty group
                // values.
                return new AliBaBaProduct(id,
                                        titleMatch.Groups["title"].Value,
                                        "",
                                        imgMatch.Groups["img"].Value,
                                        "",
                                        "",
                                        "",
                                        updateMatch.Groups["date"].Value);
            }
            return null;

        }

        /// <summary>
        /// 数据解析：找出产品列表中的产品
        /// </summary>
        /// <param name="productTable"></param>
        /// <returns></returns>
        private static IEnumerable<AliBaBaProduct> ParseProducts(string productTable)
        {
            string startFlag;
            string endFlat;
            string regexpFlat;

            // In test mode the empty endFlat makes IndexOf return 0, so the table is cut to an
            // empty string before matching.
            if (AliBaBaPost.Test)
            {
                startFlag = "";
                endFlat = "";
                regexpFlat = "";
            }
            else
            {
                startFlag = "最新修改";
                endFlat = "<TH class=\"cell-handle tleft\">处理</TH>";
                regexpFlat = "<TR[^>]*>(?<row>(.|\\s)*?)</TR>";
            }

            var result = new List<AliBaBaProduct>();
            // Everything from the '处理' header cell onward is dropped, so no row after it is
            // parsed. When the marker is missing, the whole text is used.
            var endIndex = productTable.IndexOf(endFlat);
            if (endIndex >= 0)
            {
                productTable = productTable.Substring(0, endIndex);
            }

            // Ids are 1-based positions among the rows that contain startFlag, counted before
            // ParseProduct filters them. Skipped rows still use up an id, e.g. if only rows 1 and
            // 3 are kept they get ids 1 and 3.
            long id = 0;
            foreach (Match row in Regex.Matches(productTable, regexpFlat))
            {
                string value = row.Groups["row"].Value;
                // Only rows whose inner HTML contains startFlag go on to ParseProduct.
                if (value.Contains(startFlag))
                {
                    var product = ParseProduct(++id, value);
                    if (product != null)
                    {
                        result.Add(product);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Handles a page-switch load the same way as the group stage: it unsubscribes, parses the
        /// current HTML and finishes.
        /// </summary>
        private void OnSwitchToPageProductListPageLoaded(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            ieControl.DocumentCompleted -= OnSwitchToPageProductListPageLoaded;
            _products.AddRange(ParseProducts(ieControl.CurrentHtmlText));
            EnumProductsCompleted("产品浏览完成!", ieControl);
        }

        /// <summary>
        /// 获取成员列表
        /// </summary>
        /// <param name="ieControl"></param>
        /// <returns></returns>
        private static IEnumerable<string> GetUserList(IeControl ieControl)
        {
            // The HTML is read once. Names are collected only when the first '<ul
            // class="group-list"' is the memberLoginId list; otherwise an empty list is returned.
            var webContent = ieControl.CurrentHtmlText;
            var result = new List<string>();
            //<UL class="group-list">
            var listIndex = webContent.IndexOf("<ul class=\"group-list\"");
            // The two IndexOf results are equal only when the member list is the first group-list.
            // If another group-list comes first, the indexes differ and no names are read.
            if (listIndex >= 0 && webContent.IndexOf("<ul class=\"group-list\" id=\"memberLoginId\">") == listIndex)
            {//产品列表左侧有2个控件，第一个控件的属性：id=\"\" 祸害get程序猿
                // The search starts at the list, so every matching link after it is collected,
                // including links in later lists of the same form.
                webContent = webContent.Substring(listIndex);
                // Names are 4 to 15 characters of the class [a-zA-z0-9]. As written, the A-z range
                // also admits the ASCII characters that lie between 'Z' and 'a'.
                foreach (Match match in Regex.Matches(webContent, "<li><a href=\"javascript:product.commonhandler.filterWord\\(this\\);\">(?<userName>[a-zA-z0-9]{4,15})</a>"))
                {
                    //查找每一个成员
                    var userName = match.Groups["userName"].Value;
                    result.Add(userName);
                }
                Console.WriteLine(webContent);
            }
            else
            {
                Console.WriteLine("获取成员列表失败!");
            }
            return result;
        }

        /// <summary>
        /// 判断某个用户是否在用户列表中
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="ieControl"></param>
        /// <returns></returns>
        private static bool UserInList(string userName, IeControl ieControl)
        {
            // Parses the page on every call.
            var lst = GetUserList(ieControl);
            return lst.Contains(userName); ;
        }


        /// <summary>
        /// 获取商品分组ID
        /// </summary>
        /// <param name="ieControl"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private static string GetGroupIdByGroupName(IeControl ieControl, string groupName)
        {
            const string groupId = "";
            return groupId;
        }

        /// <summary>
        /// Returns, as a string, the position of the first group filter link whose innerHTML equals
        /// groupName. It asks the page for the link count by script and then reads each link's
        /// text. In test mode it returns an empty string without touching the page.
        /// </summary>
        private static string GetGroupNameScript(IeControl ieControl, string groupName)
        {
            const string groupId = "";
            if (AliBaBaPost.Test)
            {
                return groupId;
            }

            // The name may contain only characters in 一-龥 and the class [a-zA-z0-9]. A space or
            // hyphen, for example, leads to the '分组不合法' exception.
            if (!Regex.IsMatch(groupName, "[^一-龥a-zA-z0-9]"))
            {
                var foreachScript = "$document.getElementById('keyword_filter').contentWindow.document.querySelectorAll('.product-grp-id-filter-link').length";
                // The script result is converted with Convert.ToInt32, e.g. 3 links give the
                // indexes 0 to 2 to compare.
                var count = Convert.ToInt32(ieControl.ExecuteJavaScript(foreachScript));
                for (var i = 0; i < count; i++)
                {
                    var cmpscript = "$document.getElementById('keyword_filter').contentWindow.document.querySelectorAll('.product-grp-id-filter-link')[{0}].innerHTML";
                    // The comparison is exact, so innerHTML with markup or surrounding spaces does
                    // not equal a plain name.
                    if (Convert.ToString(ieControl.ExecuteJavaScript(string.Format(cmpscript, i))) == groupName)
                    {
                        return i.ToString();
                    }
                }
                // Reached when the name is valid but no link text matched it.
                throw new Exception("没有找到分组:" + groupName);
            }
            throw new Exception("分组不合法:" + groupName);
        }
    }

}
