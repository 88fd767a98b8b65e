using System;
using System.Linq;
using System.Windows.Forms;
using mshtml;

namespace X.CommLib.Net.IeManagement
{
    /// <summary>
    /// The page side of the browser control that the site automations drive: the shared control,
    /// the current page, its elements, scripts and form.
    /// </summary>
    public partial class IeControl
    {
        private static readonly object DefaultLocker = new object();
        private static IeControl _defaultIeControl;

        /// <summary>
        /// Raised on every end of a main-page navigation (completed, failed or timed out), for as
        /// long as a handler stays subscribed.
        /// </summary>
        public event EventHandler<IeControlEventArgs> DocumentCompleted;

        /// <summary>
        /// A control over a new browser window.
        /// </summary>
        public IeControl() : this(new SHDocVw.InternetExplorer())
        {
        }

        /// <summary>
        /// The control the site automations share: an idle browser window when there is one, else a new one.
        /// </summary>
        public static IeControl DefaultIeControl
        {
            get
            {
                lock (DefaultLocker)
                {
                    if (_defaultIeControl == null || _defaultIeControl.IsDisposed)
                        _defaultIeControl = CreateIeControl() ?? new IeControl(new SHDocVw.InternetExplorer(), "DefaultIeControl");
                    return _defaultIeControl;
                }
            }
        }

        /// <summary>
        /// The browser window has been let go (ReturnOtherIeControl).
        /// </summary>
        public bool IsDisposed
        {
            get { return InternetExplorer == null; }
        }

        /// <summary>
        /// The page's state as WebBrowserReadyState names it: "Complete" once loaded.
        /// </summary>
        public string ReadyState
        {
            get { return ((WebBrowserReadyState)(int)InternetExplorer.ReadyState).ToString(); }
        }

        /// <summary>
        /// The current address without its query: scheme, host and path.
        /// </summary>
        public string GetCurrentPagePath()
        {
            var url = Url;
            if (string.IsNullOrEmpty(url)) return url;
            var query = url.IndexOfAny(new[] { '?', '#' });
            return query < 0 ? url : url.Substring(0, query);
        }

        /// <summary>
        /// Goes to the site's home page from the page shown.
        /// </summary>
        public void GoHomeWithJavaScript()
        {
            Naviagte("javascript:window.document.location.href='/'");
        }

        /// <summary>
        /// The HTML of the page shown, or null without one.
        /// </summary>
        public string CurrentHtmlText
        {
            get
            {
                var document = ComDocument as IHTMLDocument3;
                return document == null || document.documentElement == null ? null : document.documentElement.outerHTML;
            }
        }

        /// <summary>
        /// Evaluates the script in the page and returns its value; null without a page.
        /// </summary>
        public object ExecuteJavaScript(string script)
        {
            return InvokeScript(ComDocument, "eval", new object[] { script });
        }

        /// <summary>
        /// Fires the event (such as "click") on the first element the CSS selector finds.
        /// </summary>
        public void ExecuteCommand(string cssSelector, string eventName)
        {
            ExecuteJavaScript("document.querySelector(\"" + cssSelector.Replace("\"", "\\\"") + "\").fireEvent('on" + eventName + "')");
        }

        /// <summary>
        /// Fires the event on the first tag element whose attribute has the value.
        /// </summary>
        public void OnlyExecuteCommand(string tagName, string attributeName, string value, string eventName)
        {
            var element = Elements(ComDocument as IHTMLDocument3, tagName).FirstOrDefault(e => Convert.ToString(e.getAttribute(attributeName, 0)) == value);
            if (element != null) element.FireEvent(eventName);
        }

        /// <summary>
        /// Picks the product categories, one menu level per id of "id1,id2,...".
        /// </summary>
        public void SetCategoryIdmenus(string categoryIds)
        {
            foreach (var id in categoryIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                ExecuteCommand("[data-id='" + id.Trim() + "']", "click");
        }

        /// <summary>
        /// The first frame window (the page's window included) for which func is true.
        /// </summary>
        public IHTMLWindow2 GetFrameWindow(EnumFramesFunc func)
        {
            var result = new EnumFramesResult();
            EnumFrames(func, result);
            return result.Window2;
        }

        /// <summary>
        /// The first element so named in the window's document, or null.
        /// </summary>
        public static object GetElementByName(IHTMLWindow2 window, string name)
        {
            var document = window == null ? null : window.document as IHTMLDocument3;
            var elements = document == null ? null : document.getElementsByName(name);
            return elements == null || elements.length == 0 ? null : elements.item(name, 0);
        }

        /// <summary>
        /// The page's document as an address and its elements by id.
        /// </summary>
        public IeDocument Document
        {
            get { return new IeDocument(this); }
        }

        /// <summary>
        /// The input whose value is the text shown on it, or null.
        /// </summary>
        public IeElement GetInputControlByInputValue(string value)
        {
            var input = Elements(ComDocument as IHTMLDocument3, "input").FirstOrDefault(e => Convert.ToString(e.getAttribute("value", 0)) == value);
            return input == null ? null : new IeElement(input);
        }

        /// <summary>
        /// The input of the type and name in the document, or null.
        /// </summary>
        public IeElement GetInputControl(IHTMLDocument2 document, string type, string name)
        {
            var input = Elements(document as IHTMLDocument3, "input").FirstOrDefault(e =>
                Convert.ToString(e.getAttribute("type", 0)) == type && Convert.ToString(e.getAttribute("name", 0)) == name);
            return input == null ? null : new IeElement(input);
        }

        /// <summary>
        /// Submits the page's form.
        /// </summary>
        public void Submit()
        {
            ExecuteJavaScript("document.forms[0].submit()");
        }

        private static IHTMLElement[] Elements(IHTMLDocument3 document, string tagName)
        {
            var elements = document == null ? null : document.getElementsByTagName(tagName);
            return elements == null ? new IHTMLElement[0] : elements.Cast<IHTMLElement>().ToArray();
        }

        public class IeDocument
        {
            private readonly IeControl _ieControl;

            internal IeDocument(IeControl ieControl)
            {
                _ieControl = ieControl;
            }

            public string Url
            {
                get { return _ieControl.Url; }
            }

            public IHTMLElement GetElementById(string id)
            {
                return _ieControl.FindHtmlElement(id);
            }
        }

        /// <summary>
        /// An element of the page that can be clicked or sent an event.
        /// </summary>
        public class IeElement
        {
            private readonly IHTMLElement _element;

            internal IeElement(IHTMLElement element)
            {
                _element = element;
            }

            public void Click()
            {
                _element.click();
            }

            public void ExecuteCommand(string eventName)
            {
                _element.FireEvent(eventName);
            }
        }
    }

    internal static class HtmlElementExtends
    {
        public static void FireEvent(this IHTMLElement element, string eventName)
        {
            // Callers name the event with or without its "on" (click, onclick).
            if (eventName.StartsWith("on"))
                eventName = eventName.Substring(2);
            var element3 = element as IHTMLElement3;
            if (element3 != null)
                element3.FireEvent("on" + eventName);
            else if (eventName == "click")
                element.click();
        }
    }
}
