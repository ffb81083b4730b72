// Stand-in for CefSharp (the Chromium browser engine): the JavaScript object repository keeps
// the .NET objects bound under their names; no page runs, so nothing calls them.
using System;
using System.Collections.Generic;
using System.Reflection;
using CefSharp.Event;
using CefSharp.JavascriptBinding;
using CefSharp.ModelBinding;

namespace CefSharp
{
    public class BindingOptions
    {
        public IBinder Binder { get; set; }

        /// <summary>A new set of options with the default binder on each call.</summary>
        public static BindingOptions DefaultBinder => new BindingOptions { Binder = new DefaultBinder() };
    }

    public class JavascriptBindingSettings
    {
        public bool LegacyBindingEnabled { get; set; }
    }

    public interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }
        IJavascriptNameConverter NameConverter { get; set; }
        void Register(string name, object objectToBind, bool isAsync = false, BindingOptions options = null);
        event EventHandler<JavascriptBindingEventArgs> ResolveObject;
    }

    internal class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public JavascriptBindingSettings Settings { get; } = new JavascriptBindingSettings();
        public IJavascriptNameConverter NameConverter { get; set; }

        public event EventHandler<JavascriptBindingEventArgs> ResolveObject;

        public void Register(string name, object objectToBind, bool isAsync = false, BindingOptions options = null)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
            if (objectToBind == null) throw new ArgumentNullException(nameof(objectToBind));
            if (_objects.ContainsKey(name)) throw new ArgumentException("Object already bound: " + name, nameof(name));
            _objects[name] = objectToBind;
        }
    }
}

namespace CefSharp.Event
{
    public class JavascriptBindingEventArgs : EventArgs
    {
        public JavascriptBindingEventArgs(IJavascriptObjectRepository objectRepository, string name)
        {
            ObjectRepository = objectRepository;
            ObjectName = name;
        }

        public IJavascriptObjectRepository ObjectRepository { get; }
        public string ObjectName { get; }
    }
}

namespace CefSharp.JavascriptBinding
{
    public interface IJavascriptNameConverter
    {
        string ConvertToJavascript(MemberInfo memberInfo);
        string ConvertReturnedObjectPropertyAndFieldToNameJavascript(MemberInfo memberInfo);
    }
}

namespace CefSharp.ModelBinding
{
    using CefSharp.JavascriptBinding;

    /// <summary>Converts the values a page passes to bound methods; no page runs here.</summary>
    public interface IBinder
    {
    }

    public class DefaultBinder : IBinder
    {
        public DefaultBinder()
        {
        }

        public DefaultBinder(IJavascriptNameConverter javascriptNameConverter)
        {
        }
    }
}
