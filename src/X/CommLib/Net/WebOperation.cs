using System;
using X.CommLib.Net.Page;

namespace X.CommLib.Net
{
    /// <summary>
    /// One named web request, whose failure is reported in its result instead of thrown.
    /// </summary>
    public class WebOperation
    {
        public const string GET = "GET";

        public string Url { get; set; }

        public string Name { get; set; }

        public string Method { get; set; }

        public bool IsOutErrorText { get; set; }

        public int Timeout { get; set; }

        public int KeepAliveTime { get; set; }

        /// <summary>
        /// Never throws for a failed request: any exception becomes a result with Success false and
        /// Data null.
        /// </summary>
        public WebOperationResult DoWebOperation()
        {
            // Any positive KeepAliveTime turns keep-alive on.
            var browser = new PageBrowser { Timeout = Timeout, KeepLive = KeepAliveTime > 0, Silence = false };
            try
            {
                browser.ReadResponseFromUrl(Url);
                return new WebOperationResult { Success = true, Data = browser.DocumentSource };
            }
            catch (Exception e)
            {
                // With IsOutErrorText off, only the Name is reported, so the exception text never
                // reaches the caller.
                return new WebOperationResult { Message = IsOutErrorText ? Name + ": " + e.Message : Name };
            }
        }
    }

    public class WebOperationResult
    {
        public bool Success { get; set; }

        public string Data { get; set; }

        public string Message { get; set; }
    }
}
