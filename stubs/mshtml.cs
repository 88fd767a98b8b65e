// Stand-in for the mshtml interop assembly (Internet Explorer's HTML document model), which these
// machines lack: the interfaces that the code holds, with no members it calls.
namespace mshtml
{
    public interface IHTMLDocument2
    {
    }

    public interface IHTMLWindow2
    {
    }
}
