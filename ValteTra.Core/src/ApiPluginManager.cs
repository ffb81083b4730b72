/*
 * Finds plugin classes in subfolders of the plugins directory, creates one instance of each and
 * returns them keyed by name. LoadPlugins makes the root folder if it is missing, walks each
 * subfolder that is not excluded, loads each remaining DLL, and picks the concrete types that can
 * be assigned to T. Each instance is registered under the name from its attribute or, failing
 * that, under its folder's name. NormalizePluginName is a separate helper that strips dots from a
 * name.
 */
namespace ValteTra.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Messenger.Api.Interfaces.Javascript;
    using Logging;
    using Common;

    public sealed class ApiPluginManager
    {
        /// <summary>
        /// T is matched with IsAssignableFrom, so any non-abstract class that implements or derives
        /// from T counts as a plugin. Load failures and constructor exceptions are not caught here,
        /// so they reach the caller.
        /// </summary>
        public static IDictionary<string, T> LoadPlugins<T>() where T : class
        {
            var plugins = new Dictionary<string, T>();
            var pluginInterfaceType = typeof(T);

            LogSingleton.Instance.Debug($"scanning {MDirectories.Plugins} for plugins", LogModule.Global, "", "");

            // Creating the folder lets the GetDirectories call below succeed on first run, which
            // then yields an empty dictionary.
            if (!Directory.Exists(MDirectories.Plugins))
            {
                Directory.CreateDirectory(MDirectories.Plugins);
            }

            // A subfolder whose name starts or ends with "$" is skipped, so it can be parked there
            // without being loaded.
            var foundDirectories = Directory.GetDirectories(MDirectories.Plugins).Where(p =>
            {
                var directoryName = Path.GetFileName(p);
                return !(directoryName.StartsWith("$") || directoryName.EndsWith("$"));
            }).ToArray();

            foreach (var directoryPath in foundDirectories)
            {
                // Only DLLs directly in the subfolder are searched. Files whose names start with
                // these library prefixes are skipped, so shared dependencies placed next to a
                // plugin are not scanned for plugin types.
                var pluginAssemblies = Directory.GetFiles(directoryPath, "*.dll").Where(p =>
                {
                    var fileName = Path.GetFileName(p);
                    return !(fileName.StartsWith("DevExpress") 
                           || fileName.StartsWith("System.") 
                           || fileName.StartsWith("Newtonsoft.Json") 
                           || fileName.StartsWith("log4net"));
                });

                foreach (var pluginAssembly in pluginAssemblies)
                {
                    // LoadFrom is given the file's full path. GetTypes then throws
                    // ReflectionTypeLoadException if any type in the assembly fails to load.
                    var assembly = Assembly.LoadFrom(pluginAssembly);
                    // Interfaces and abstract classes are excluded because Activator cannot create
                    // instances of them.
                    var types = assembly.GetTypes().Where(p => pluginInterfaceType.IsAssignableFrom(p) && !p.IsInterface && !p.IsAbstract).ToList();

                    if (types.Any())
                    {
                        LogSingleton.Instance.Debug($"found {types.Count()} plugins in assembly '{pluginAssembly}'", LogModule.Global, "", "");
                    }

                    foreach (var type in types)
                    {
                        var attribute = type.GetCustomAttribute<ObjectForScriptingPluginNameAttribute>();
                        // Without the attribute, two plugin types in the same folder get the same
                        // name, and the second Add below throws.
                        var pluginName = attribute?.Name ?? new DirectoryInfo(directoryPath).Name;
                        
                        LogSingleton.Instance.Debug($"register plugin for '{type}' with name '{pluginName}'", LogModule.Global, "", "");
                        // Dictionary.Add throws ArgumentException on a duplicate name.
                        // CreateInstance needs a public parameterless constructor.
                        plugins.Add(pluginName, (T)Activator.CreateInstance(type));
                    }
                }
            }

            return plugins;
        }

        /// <summary>
        /// Only dots are removed, so "My.Plugin.Name" becomes "MyPluginName". A null name throws
        /// NullReferenceException.
        /// </summary>
        public static string NormalizePluginName(string name)
        {
            return name.Replace(".", "");
        }
    }
}
