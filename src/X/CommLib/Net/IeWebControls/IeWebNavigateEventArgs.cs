/*
 * Carries the data of a navigation notification raised by IeWebControl: which stage occurred, the
 * URL involved, a message, and an optional error. NavigateType names the browser stage, from
 * before navigation through document completion to the browser quitting.
 */
using System;
namespace X.CommLib.Net.IeWebControls
{
    public class IeWebNavigateEventArgs : EventArgs
    {
        public enum NavigateType
        {
            BeforeNavigate,
            NavigateComplete,
            NavigateError,
            DocumentComplete,
            Quit
        }
        private IeWebNavigateEventArgs.NavigateType _navigatedType;
        private string _url;
        private string _message;
        private Exception _error;
        /// <summary>
        /// The error defaults to null, which is what non-error stages pass.
        /// </summary>
        public IeWebNavigateEventArgs(IeWebNavigateEventArgs.NavigateType navigateType, string url, string message, Exception error = null)
        {
            this.NavigatedType = navigateType;
            this.Url = url;
            this.Message = message;
            this.Error = error;
        }
        public IeWebNavigateEventArgs.NavigateType NavigatedType
        {
            get
            {
                return this._navigatedType;
            }
            set
            {
                this._navigatedType = value;
            }
        }
        public string Url
        {
            get
            {
                return this._url;
            }
            set
            {
                this._url = value;
            }
        }
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }
        public Exception Error
        {
            get
            {
                return this._error;
            }
            set
            {
                this._error = value;
            }
        }
    }
}
