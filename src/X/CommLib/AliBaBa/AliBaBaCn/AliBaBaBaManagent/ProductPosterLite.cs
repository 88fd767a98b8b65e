/*
 * Posts a product id to the category check page with the seller's cookies and turns the reply into
 * a ProductRepostEventArgs. GetPostWebContent sends the form, RepostProcess pulls the message out
 * with ParsePostResponse, and Repost classifies it. An empty message is success and text
 * containing 失败 is failure, while 操作过于频繁 hands the id to a window-driven repost through
 * SupplyWindow. The result goes both to the caller and to OnPostReporEvent. BeginRepost runs
 * Repost on its own thread, where the event is the only way to see it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Web;
using System.Diagnostics;
using ManagedWinapi;
using System.Text.RegularExpressions;
using System.Net;

using X.CommLib.Ctrl;
using X.CommLib.IO;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
	public class ProductPosterLite
	{
        private readonly string _cookies;
        /// <summary>
        /// Raised synchronously on whatever thread runs Repost, so handlers for BeginRepost run off
        /// the caller's thread; it can fire twice for one id.
        /// </summary>
        public EventHandler<ProductRepostEventArgs> OnPostReporEvent;

        private static void Test() { }
        public ProductPosterLite(string cookies = "")
        {
            _cookies = cookies;
        }

        public ProductRepostEventArgs Repost(string id)
        {
			var result = RepostProcess(id, _cookies);

            var args = new ProductRepostEventArgs();
			if(string.IsNullOrEmpty(result))
			{
				args.Success = true;
				args.Message = "推荐成功";
			}
            else if (result.Contains("失败"))
            {
                // This branch also takes 获取网页上下文失败, which RepostProcess returns when no body came
                // back.
                args.Success = false;
                args.Message = result;
            }
            else if (result.Contains("操作过于频繁"))
            {
                args.Success = false;
                args.Message = result;

                // Listeners hear of the failure before the window path runs, and the final raise
                // below sends the same args object again.
                if (OnPostReporEvent != null)
                    OnPostReporEvent(this, args);
                
                X.CommLib.Log4.LogBase.TransactionLogger.Debug("当前操作过于频繁开始进入AGENT二次推荐");

                // If setting the child window or the window repost returns false, args stays a
                // failure carrying the server's message.
                if(UIChilkat.Instance.SetChildWindow(GViewSupplyDiglog.Instance.FormHandle))
                {
                    if (SupplyWindow.RepostProductIgnoreCheck(id, 10000, true))
                    {
                        args.Success = true;
                        args.Message = "推荐成功";
                    }
                }
            }
            else
            {
                // Any other non-empty message is dropped in favour of 未知错误.
                args.Success = false;
                args.Message = "未知错误";
            }

            if (OnPostReporEvent != null)
                OnPostReporEvent(this, args);
            return args;
		}

        public void BeginRepost(string id)
        {
            // The returned args are discarded, and nothing here catches an exception thrown on the
            // new thread.
            new Thread(() => Repost(id)).Start();
        }

		private string RepostProcess(string id, string cookies)
		{
			string webContent = GetPostWebContent(id, cookies);
            if (string.IsNullOrEmpty(webContent))
                return "获取网页上下文失败";

			// Quotes are stripped so the message is plain text. If the pattern finds nothing (no
			// message in the answer) the result is empty, and Repost reads that as success.
			string resp = ParsePostResponse(webContent).Replace("\"", "");
			return resp;
		}

		private static string ParseWebContent(string webContent)
		{
			// Split on double quotes and take the third piece from the end. For a"b"c the pieces
			// are a, b, c and "a" is taken. A body with fewer than two quotes is taken whole.
			string[] lines = webContent.Split(new char[] { '\"' });
			string lastLine = lines.Length < 3 ? webContent : lines[lines.Length - 3];

			// The message stays readable text, as the checks for 失败 and 操作过于频繁 read it.
			return lastLine;
		}

		/// <summary>
		/// Returns the whole match, not the group, or an empty string when nothing matches. For a
		/// body ending in s"ok"] the match is s"ok"], which RepostProcess turns into sok].
		/// </summary>
		private static string ParsePostResponse(string response)
		{
			var r = new Regex("[a-zA-Z]\"(.+?)\"]");
			var ms = r.Match(response);
			return ms.ToString();
		}
		
		private static string GetPostResponse(string webContent)
		{
			return webContent;
		}

		/// <summary>
		/// Returns null when the post throws or yields no response, and RepostProcess reads that as
		/// 获取网页上下文失败. The cookies string must not be null, as Replace runs outside the try.
		/// </summary>
		private string GetPostWebContent(string id, string cookies)
		{
            // Every space goes, so a=1; b=2 is sent as a=1;b=2.
            cookies = cookies.Replace(" ", "");

			string webContent = null;

			Chilkat.HttpRequest request1 = new Chilkat.HttpRequest();

			request1.AddParam("firstCat", "");
			request1.AddParam("productID", id);
			request1.AddParam("secCat", "");
			request1.AddParam("thirdCat", "");
			request1.AddHeader("Cookie", cookies);
			
			try
			{
				Chilkat.Http http = new Chilkat.Http();
				string url = "http://post.china.alibaba.com/product/wizard/check_cat.htm";
				Chilkat.HttpResponse response = http.PostUrlEncoded(url, request1);
				if (response != null)
					webContent = response.BodyStr;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}

			return webContent;
		}
	}

    /// <summary>
    /// Repost uses only the default constructor and sets only Success and Message, so ProductId,
    /// Error and the two times keep their defaults there.
    /// </summary>
    public class ProductRepostEventArgs : EventArgs
    {
        private string _productId;
        private bool _success;
        private string _message;
        private Exception _error;
        private DateTime _beginTime;
        private DateTime _endTime;

        public ProductRepostEventArgs() : base()
        {
            _success = false;
            _message = "未知错误";
            _error = null;
        }

        public ProductRepostEventArgs(bool success, string message, System.Exception error = null)
            : base()
        {
            _success = success;
            _message = message;
            _error = error;
        }

        public String ProductId { get { return _productId; } set { _productId = value; } }
        public bool Success { get { return _success; } set { _success = value; } }
        public string Message { get { return _message; } set { _message = value; } }
        public Exception Error { get { return _error; } set { _error = value; } }

        public DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
    }
}
