using System;
namespace X.CommLib.Net.IeWebControls
{
    /// <summary>
    /// One argument type serves every browser stage. NavigatedType tells which event raised it, and
    /// Error is null unless supplied.
    /// </summary>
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
        private IeWebNavigateEventArgs.NavigateType anx;
        private string any;
        private string anz;
        private Exception aoa;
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
                return this.anx;
            }
            set
            {
                this.anx = value;
            }
        }
        public string Url
        {
            get
            {
                return this.any;
            }
            set
            {
                this.any = value;
            }
        }
        public string Message
        {
            get
            {
                return this.anz;
            }
            set
            {
                this.anz = value;
            }
        }
        public Exception Error
        {
            get
            {
                return this.aoa;
            }
            set
            {
                this.aoa = value;
            }
        }
    }
}
