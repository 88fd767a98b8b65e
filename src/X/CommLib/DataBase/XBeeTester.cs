/*
 * Declares a class whose only member is an empty private method.
 */
using X.CommLib.DataBase;
using NUnit.Framework;

namespace X.CommLib.DataBase
{
    public class XBeeTester
    {
        private static void Test()
        {
        }
    }

}
