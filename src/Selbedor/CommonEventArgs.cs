using System;

namespace SelbeDor
{
    /// <summary>
    /// Carries a single string along with an event.
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        private string _text = null;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public StringEventArgs(string s) { _text = s; }
    }

    /// <summary>
    /// Generic form for any single payload. _value starts as default(T), which is null for
    /// reference types and zero for numeric types.
    /// </summary>
    public class SingleParamEventArgs<T> : EventArgs
    {
        private T _value = default(T);

        public T Value
        {
            get { return default(T); }
            set { }
        }

        public SingleParamEventArgs() { }

        public SingleParamEventArgs(T value) { }
    }

    /// <summary>
    /// Reports a failure with a description, the exception and the time it happened.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        private string _procDecsription = null;

        private Exception _e = null;

        /// <summary>
        /// Has no initializer, so it holds DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _whenHappen;

        public string Description
        {
            get { return _procDecsription; }
            set { _procDecsription = value; }
        }

        public Exception Exception
        {
            get { return _e; }
            set { _e = value; }
        }

        public DateTime WhenHappen
        {
            get { return _whenHappen; }
            set { _whenHappen = value; }
        }

        public ExceptionEventArgs() { }

        public ExceptionEventArgs(string descritpion, Exception e) : this(descritpion, e, DateTime.Now) { }

        public ExceptionEventArgs(Exception e) : this(e.Message, e) { }

        public ExceptionEventArgs(string descritpion, Exception e, DateTime whenHappen)
        {
            _procDecsription = descritpion;
            _e = e;
            _whenHappen = whenHappen;
        }
    }

    public delegate void EventStringHandle(object sender, StringEventArgs e);

    public delegate void MethodInvokerIntHandle(int index);

    public delegate void ExceptionEventHandle(object sender, ExceptionEventArgs e);
}
