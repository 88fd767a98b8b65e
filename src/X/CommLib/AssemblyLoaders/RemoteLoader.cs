/*
 * Supplies what is needed to run plug-in code in a separate application domain: search
 * directories, a newly created domain, helpers that run delegates, loading an assembly from its
 * file bytes, and creating instances by type. As a MarshalByRefObject, an instance created in
 * another domain is reached through a proxy, so its methods run in that domain. GetInstance by
 * name looks the type up by full name and passes it to the private GetInstance, which gives null
 * when no type matched.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace X.CommLib.AssemblyLoaders
{
    /// <summary>
    ///     远程域加载器
    /// </summary>
    public partial class RemoteLoader : MarshalByRefObject
    {
        /// <summary>
        ///     程序域搜索目录
        /// </summary>
        public string[] AppDirs
        {
            get
            {
                // The executable's directory comes from the first space-separated token of the
                // command line, with surrounding quotes trimmed.
                var workPath = Path.GetDirectoryName(Environment.CommandLine.Split(' ').First().Trim('"'));
                var basePath = AppDomain.CurrentDomain.BaseDirectory;

                // Each subdirectory is tried under the base directory, then under the executable's
                // directory, then as given. First throws InvalidOperationException if none of the
                // three exists, so every listed folder must exist in one of those places.
                var path = new Func<string, string>(subPath => new[] {
                    Path.Combine(basePath, subPath), Path.Combine(workPath,subPath), subPath }
                    .First(p => Directory.Exists(p)));

                // The filter accepts every entry, so all six resolved paths are returned in this
                // order.
                Predicate<string> filter = subPath => true;

                return Array.FindAll(new[]
                { path("Plugins"),path("PluginProject"), path("ControlPlugins"), path("ReportPlugins"), path("UpdatePlugins"), path("ClientLibs") }, filter);
            }
        }

        /// <summary>
        ///     获取远程程序域
        /// </summary>
        public AppDomain AppDomain
        {
            get
            {
                // Every read of this property creates a distinct domain that shares the current
                // domain's evidence, base directory and configuration file.
                var domain = AppDomain.CreateDomain("newDomain", AppDomain.CurrentDomain.Evidence, new AppDomainSetup()
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    DisallowBindingRedirects = false,
                    DisallowCodeDownload = true,
                    ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile,
                });

                Console.WriteLine($"create domain: {domain.FriendlyName} activate: {domain}");

                return domain;
            }
        }

        /// <summary>
        ///     远程程序域执行委托
        /// </summary>
        public T Invoker<T>(MethodInvokerHandle<T> invoker)
        {
            return invoker();
        }

        /// <summary>
        ///     远程程序域执行委托
        /// </summary>
        public void Invoker(MethodInvoker invoker)
        {
            invoker();
        }

        /// <summary>
        ///     获取程序集中的类型实例
        /// </summary>
        /// <param name="assembly">程序集</param>
        /// <param name="typeName">类型名称</param>
        public object GetInstance(Assembly assembly, string typeName)
        {
            // Matches on FullName, so typeName must include the namespace. No match leaves tarType
            // null, and the call below then returns null.
            var tarType = assembly.GetTypes().FirstOrDefault(type => type.FullName == typeName);
            return GetInstance(assembly, tarType);
        }

        /// <summary>
        ///     获取程序集中的类型实例
        /// </summary>
        /// <typeparam name="T">基类</typeparam>
        /// <param name="assembly">程序集</param>
        /// <param name="type">类型</param>
        public T GetInstance<T>(Assembly assembly, Type type)
            where T : class
        {
            return GetInstance(assembly, type) as T;
        }

        /// <summary>
        ///     加载程序集
        /// </summary>
        /// <param name="assemblyPath">程序集路径</param>
        public Assembly LoadAssembly(string assemblyPath)
        {
            // A missing file gives null instead of an exception. Otherwise the assembly is loaded
            // from its bytes rather than from the path, so the load does not keep the file on disk
            // open.
            return !File.Exists(assemblyPath) ? null : Assembly.Load(File.ReadAllBytes(assemblyPath));
        }

        /// <summary>
        ///     寻找所有符合父类型的类型列表
        /// </summary>
        /// <param name="assembly">程序集</param>
        /// <param name="parentType">父类型</param>
        public Type[] LoadInterfaceTypes(Assembly assembly, Type parentType)
        {
            //获取程序集中应用父类型的类
            return assembly.GetTypes().Where(type => type.IsSubclassOf(parentType)).ToArray();
        }

        /// <summary>
        ///     获取接口实例
        /// </summary>
        /// <param name="assembly">程序集</param>
        /// <param name="type">类型</param>
        private object GetInstance(Assembly assembly, Type type)
        {
            if (null == type) return null;

            Console.WriteLine($"load interface :{type.FullName}");

            // CreateInstance uses the public parameterless constructor and returns null when the
            // name is not found in the given assembly; in that case the type's own assembly is
            // tried.
            return assembly.CreateInstance(type.FullName) ?? type.Assembly.CreateInstance(type.FullName);
        }
    }

    /// <summary>
    ///     远程程序域执行的委托
    /// </summary>
    public delegate T MethodInvokerHandle<T>();
}
