using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using X.CommLib.Configs;
using X.CommLib.Extends;

namespace X.CommLib.AssemblyLoaders
{
    /// <summary>
    ///     插件加载器
    /// </summary>
    public class PluginLoader
    {

        /// <summary>
        ///     通过检测文件目录获得指定的插件
        /// </summary>
        /// <typeparam name="T">插件类型</typeparam>
        /// <param name="pluginKey">插件集合配置 pluginsKey</param>
        /// <param name="pluginDir">插件检测目录</param>
        public T[] LoadPluginFromDirectory<T>(string pluginKey, string pluginDir)
            where T : class
        {
            // Collects instances from every accepted assembly in the folder; repeats are removed
            // once at the end.
            var factorys = new List<T>();

            pluginDir.DirectoryEach(path =>
            {
                // Only paths that IsActiuonProjectAssemblyPath accepts are searched; any other
                // file adds nothing.
                if (!path.IsActiuonProjectAssemblyPath()) return;

                // Each assembly is looked up under two configuration keys: the plain
                // "{pluginKey}Base" and that same text combined with the assembly path through
                // AppendAssembly.
                var pluginBase = $"{pluginKey}Base";
                var pluginClass = $"{pluginKey}Base".AppendAssembly(path);

                factorys.AddRange(LoadPluginsFromFile<T>(pluginBase, path));
                factorys.AddRange(LoadPluginsFromFile<T>(pluginClass, path));
            });

            // Distinct uses the default equality of the instances, so one object found under both
            // keys appears once, while separate instances stay unless their type overrides
            // equality.
            return factorys.Distinct().ToArray();
        }

        /// <summary>
        ///     通过配置文件中的插件集合键值，加载插件集
        /// </summary>
        public object[] LoadPluginsFromFile(string pluginKey, string configPath)
        {
            var pluginsFiles = pluginKey.ConfigValue(configPath);

            // The configured value is a ';'-separated list (empty where the key is missing); each
            // entry is loaded on its own, and entries that yield no instance are dropped.
            var instanceFactorys = pluginsFiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(LoadPlugin<object>)
                .Where(plugin => null != plugin);

            return instanceFactorys.ToArray();
        }

        /// <summary>
        ///     通过配置文件中的插件集合键值，加载插件集
        /// </summary>
        public IEnumerable<T> LoadPluginsFromFile<T>(string pluginKey, string configPath)
            where T : class
        {
            // Instances that are not a T are skipped here rather than failing a cast.
            return LoadPluginsFromFile(pluginKey, configPath)
                .Where(plugin => plugin is T)
                .Select(plugin => plugin as T);
        }

        /// <summary>
        ///     加载一个插件
        /// </summary>
        /// <typeparam name="T">动态加载的类型</typeparam>
        /// <param name="plugin">插件地址</param>
        private static T LoadPlugin<T>(object plugin)
            where T : class
        {
            // An entry is split into a name part and a location part: on Environment.NewLine when
            // ContainsPath reports a path, otherwise on '@'.
            var plugins = plugin.ToString().Split(plugin.ToString().ContainsPath() ? Environment.NewLine : "@");

            // A bare assembly path with no separator is rewritten as "<assembly>@" and split, so
            // plugins[1] exists (empty) for the line below.
            if (plugins.Length.Equals(1) && plugin.ToString().IsActiuonProjectAssemblyPath())
                plugins = (plugin.ToString().AppendAssembly() + "@").Split('@');
            // Any other entry without a location part names no plug-in.
            if (plugins.Length < 2)
                return null;

            // A location that is not a path is treated as relative to GetActionProjectPath of the
            // name part.
            var basePath = plugins[1].ContainsPath() ? plugins[1] : plugins[0].GetActionProjectPath() + plugins[1];
            var assFilePath = plugins[0].AppendAssembly(basePath);
            var typeName = plugins[0].AppendFileType();

            // A missing type gives null, which the callers filter out.
            if (!typeName.ExistsType(assFilePath))
                return null;

            var ass = assFilePath.GetFileAssembly();
            // Creation through the domain loader is tried first; when that gives nothing or not a
            // T, the type is built with one null constructor argument.
            var args = assFilePath.DomainLoder().GetInstance(ass, typeName) as T;
            return args ?? ass.CreateInstanceParam(typeName, false, BindingFlags.Default, null,
                       new object[] { null }, null, null) as T;
        }
    }
}
