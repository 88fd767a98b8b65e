/*
 * Searches the element tree below an element depth-first, children before later siblings, and
 * returns the first descendant that matches. The starting element itself is never tested, and a
 * null element or predicate gives null.
 */
using System;
using mshtml;
namespace X.CommLib.Net.IeWebControls
{
    public class IeWebHelper
    {
        public static IHTMLElement FindHtmlElementChildren(IHTMLElement element, Predicate<IHTMLElement> predicate)
        {
            if (element == null || predicate == null) return null;

            IHTMLElementCollection children = element.children as IHTMLElementCollection;
            if (children == null) return null;
            foreach (object item in children)
            {
                IHTMLElement child = item as IHTMLElement;
                if (child == null) continue;
                if (predicate(child)) return child;
                IHTMLElement found = IeWebHelper.FindHtmlElementChildren(child, predicate);
                if (found != null) return found;
            }
            return null;
        }
        public static IHTMLElement FindHtmlElementChildrenByClassName(IHTMLElement element, string className)
        {
            // Compares the whole class attribute, so an element with class "a b" does not match
            // "a".
            return IeWebHelper.FindHtmlElementChildren(element, (IHTMLElement htmlElement) => htmlElement != null && htmlElement.className == className);
        }
    }
}
