/*
 * Build accepts an input string and a key, and returns null.
 */
namespace SelbeDor
{
	public class RegistCodeMaker
	{
        public static string Build(string input, string key)
        {
            return null;
        }
    }
}
