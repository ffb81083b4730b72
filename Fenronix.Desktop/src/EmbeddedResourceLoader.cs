/*
 * Reads text resources embedded in the executing assembly. Each result is stored in a static
 * dictionary under the name the caller passed, so later reads of that name skip the assembly
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Fenronix.Desktop
{
    class EmbeddedResourceLoader
    {
        /// <summary>
        /// The key is the requested name, not the resolved manifest name, so "js.A.js" and its full
        /// manifest name are cached separately.
        /// </summary>
        static IDictionary<string, string> _resourceCache = new Dictionary<string, string>();

        public static string ReadResource(string name)
        {
            string resourceValue;
            if (_resourceCache.TryGetValue(name, out resourceValue))
            {
                return resourceValue;
            }

            // Determine path
            var assembly = Assembly.GetExecutingAssembly();

            var resourcePath = name;

            // Names starting with "Fenronix" are taken as full manifest names. Other names are
            // matched by suffix, so "js.OrderEntryFiledata.js" finds the one manifest name ending
            // with it, and Single throws if no name or more than one name matches.
            if (!name.StartsWith("Fenronix"))
            {
                resourcePath = assembly
                    .GetManifestResourceNames()
                    .Single(str => str.EndsWith(name));
            }

            using (Stream stream = assembly.GetManifestResourceStream(resourcePath))
            using (StreamReader reader = new StreamReader(stream ?? throw new InvalidOperationException("stream must not be null")))
            {
                _resourceCache[name] = reader.ReadToEnd();
                return _resourceCache[name];
            }
        }
    }
}
