// Stand-in for the mshtml interop assembly (Internet Explorer's HTML document model), which these
// machines lack: the interfaces and members that the code calls. With no page engine here no
// document is ever made, so nothing implements them.
using System.Collections;

namespace mshtml
{
    public interface IHTMLDocument2
    {
        object Script { get; }

        IHTMLWindow2 parentWindow { get; }

        IHTMLElement body { get; }
    }

    public interface IHTMLDocument3
    {
        IHTMLElement getElementById(string v);

        IHTMLElementCollection getElementsByName(string v);

        IHTMLElementCollection getElementsByTagName(string v);

        IHTMLElement documentElement { get; }
    }

    public interface IHTMLWindow2
    {
        object execScript(string code, string language);

        IHTMLFramesCollection2 frames { get; }

        IHTMLDocument2 document { get; }
    }

    public interface IHTMLFramesCollection2
    {
        int length { get; }

        object item(ref object pvarIndex);
    }

    public interface IHTMLElement
    {
        object children { get; }

        string className { get; }

        string outerHTML { get; }

        string innerHTML { get; set; }

        object getAttribute(string strAttributeName, int lFlags);

        void click();
    }

    public interface IHTMLElement3
    {
        bool FireEvent(string bstrEventName);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }

        object item(object name, object index);
    }

    public interface IHTMLInputElement
    {
        string value { get; set; }

        IHTMLFormElement form { get; }
    }

    public interface IHTMLFormElement
    {
        void submit();
    }
}
