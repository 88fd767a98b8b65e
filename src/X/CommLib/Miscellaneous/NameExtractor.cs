using System.Reflection;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// Names of the running program.
    /// </summary>
    public static class NameExtractor
    {
        /// <summary>
        /// The name of the program's assembly, e.g. App for App.exe.
        /// </summary>
        public static string AssemblyName
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name; }
        }
    }
}
