using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using X.CommLib.AssemblyLoaders;

namespace X.CommLib.Extends
{
    /// <summary>
    /// Text, console and plug-in helpers of the library.
    /// </summary>
    public static class StringExtends
    {
        /// <summary>
        /// Splits words run together by capitals, e.g. "OpenFileCommand" gives "Open File Command".
        /// </summary>
        public static string FormatSplitWords(this string text, char separator)
        {
            var words = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (i > 0 && char.IsUpper(text[i]) && !char.IsUpper(text[i - 1]))
                    words.Append(separator);
                words.Append(text[i]);
            }
            return words.ToString();
        }

        /// <summary>
        /// The value's [Description], or its name.
        /// </summary>
        public static string Descript(this Enum value)
        {
            return Selbedor.TenantSystem.Miscellaneous.EnumHelper.GetEnumDescription(value.GetType(), value);
        }

        /// <summary>
        /// The key that the text is chosen by: its first character, upper-cased.
        /// </summary>
        public static char ToKey(this string text)
        {
            return char.ToUpper(text[0]);
        }

        public static char ToChar(this string text)
        {
            return text[0];
        }

        public static int ToInt(this char c)
        {
            return c;
        }

        public static bool HaveItem(this IEnumerable items)
        {
            return items != null && items.GetEnumerator().MoveNext();
        }

        /// <summary>
        /// The text before the flag where it holds one ("O-Open" gives "O"), else the whole text.
        /// </summary>
        public static string ContainsFlag(this string text, string flag)
        {
            int index = text.IndexOf(flag, StringComparison.Ordinal);
            return index > 0 ? text.Substring(0, index) : text;
        }

        public static string AppendString(this string text, char c)
        {
            return text + c;
        }

        public static string[] Split(this string text, string separator)
        {
            return text.Split(new[] { separator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Calls the action with each file of the folder.
        /// </summary>
        public static void DirectoryEach(this string directory, Action<string> action)
        {
            foreach (string file in Directory.GetFiles(directory))
                action(file);
        }

        /// <summary>
        /// Whether the path names an assembly (.dll or .exe).
        /// </summary>
        public static bool IsActiuonProjectAssemblyPath(this string path)
        {
            string extension = Path.GetExtension(path);
            return extension.Equals(".dll", StringComparison.OrdinalIgnoreCase) || extension.Equals(".exe", StringComparison.OrdinalIgnoreCase);
        }

        public static bool ContainsPath(this string text)
        {
            return text.IndexOf('/') >= 0 || text.IndexOf('\\') >= 0;
        }

        /// <summary>
        /// The file of the named assembly in the folder.
        /// </summary>
        public static string AppendAssembly(this string assemblyName, string basePath)
        {
            return Path.Combine(basePath, assemblyName + ".dll");
        }

        /// <summary>
        /// The name of the assembly at the path.
        /// </summary>
        public static string AppendAssembly(this string assemblyPath)
        {
            return Path.GetFileNameWithoutExtension(assemblyPath);
        }

        /// <summary>
        /// The folder that the program's own projects are loaded from: the program's.
        /// </summary>
        public static string GetActionProjectPath(this string assemblyName)
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// The type that an assembly is named after: "Acme.Greeter" holds "Acme.Greeter.Greeter".
        /// </summary>
        public static string AppendFileType(this string assemblyName)
        {
            return assemblyName + "." + assemblyName.Substring(assemblyName.LastIndexOf('.') + 1);
        }

        public static bool ExistsType(this string typeName, string assemblyPath)
        {
            return File.Exists(assemblyPath) && assemblyPath.GetFileAssembly().GetType(typeName) != null;
        }

        public static Assembly GetFileAssembly(this string assemblyPath)
        {
            return Assembly.LoadFrom(assemblyPath);
        }

        /// <summary>
        /// The loader that makes the assembly's instances.
        /// </summary>
        public static RemoteLoader DomainLoder(this string assemblyPath)
        {
            return new RemoteLoader();
        }

        public static object CreateInstanceParam(this Assembly assembly, string typeName, bool ignoreCase, BindingFlags bindingAttr,
            Binder binder, object[] args, CultureInfo culture, object[] activationAttributes)
        {
            return assembly.CreateInstance(typeName, ignoreCase, bindingAttr, binder, args, culture, activationAttributes);
        }
    }
}
