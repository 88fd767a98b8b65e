namespace SelbeDor
{
	public class RegistCodeMaker
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Build(string input, string key)
        {
            return null;
        }
    }
}
