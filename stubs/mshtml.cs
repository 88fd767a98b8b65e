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
    }

    public interface IHTMLDocument3
    {
        IHTMLElement getElementById(string v);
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
    }

    public interface IHTMLElementCollection : IEnumerable
    {
    }
}
