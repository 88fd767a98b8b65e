// Stand-in for the Windows Script Host object library (IWshRuntimeLibrary, wshom.ocx), which these
// machines lack: a shortcut is kept as a small text file of its settings, so that one saved can be
// opened again. It is not a Windows .lnk file.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public class WshShellClass : WshShell
    {
        /// <summary>
        /// Any path is taken here, unlike Windows Script Host, which rejects a shortcut path that
        /// does not end in .lnk or .url.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public WshShortcut(string path)
        {
            _path = path;
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    _values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        private string Get(string name)
        {
            string value;
            return _values.TryGetValue(name, out value) ? value : "";
        }

        public string TargetPath { get { return Get("TargetPath"); } set { _values["TargetPath"] = value; } }
        public string WorkingDirectory { get { return Get("WorkingDirectory"); } set { _values["WorkingDirectory"] = value; } }
        public string Arguments { get { return Get("Arguments"); } set { _values["Arguments"] = value; } }
        public string Description { get { return Get("Description"); } set { _values["Description"] = value; } }
        public string IconLocation { get { return Get("IconLocation"); } set { _values["IconLocation"] = value; } }

        public void Save()
        {
            var lines = new List<string>();
            foreach (var pair in _values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(_path, lines);
        }
    }
}
