// Stand-in for CefSharp (the Chromium browser engine): the JavaScript object repository keeps
// the .NET objects bound under their names, so the code that binds them can be driven.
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
        public bool AlwaysInterceptAsynchronously { get; set; }
    }

    public interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }
        IJavascriptNameConverter NameConverter { get; set; }
        bool HasBoundObjects { get; }
        void Register(string name, object objectToBind, bool isAsync = false, BindingOptions options = null);
        bool IsBound(string name);
        bool UnRegister(string name);
        event EventHandler<JavascriptBindingEventArgs> ResolveObject;
    }

    /// <summary>One object bound to the page.</summary>
    public class BoundObject
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public bool IsAsync { get; set; }
        public BindingOptions Options { get; set; }
    }

    public class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private readonly Dictionary<string, BoundObject> _objects = new Dictionary<string, BoundObject>();

        public JavascriptBindingSettings Settings { get; } = new JavascriptBindingSettings();
        public IJavascriptNameConverter NameConverter { get; set; }
        public bool HasBoundObjects => _objects.Count > 0;
        public IEnumerable<BoundObject> BoundObjects => _objects.Values;

        public event EventHandler<JavascriptBindingEventArgs> ResolveObject;

        public void Register(string name, object objectToBind, bool isAsync = false, BindingOptions options = null)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
            if (objectToBind == null) throw new ArgumentNullException(nameof(objectToBind));
            if (_objects.ContainsKey(name)) throw new ArgumentException("Object already bound: " + name, nameof(name));
            _objects[name] = new BoundObject { Name = name, Value = objectToBind, IsAsync = isAsync, Options = options };
        }

        public bool IsBound(string name) => _objects.ContainsKey(name);

        public bool UnRegister(string name) => _objects.Remove(name);

        /// <summary>
        /// What the page's script would reach under <paramref name="name"/>. An unknown name first
        /// raises ResolveObject, as a page asking for an unbound object does.
        /// </summary>
        public BoundObject GetBoundObject(string name)
        {
            if (!_objects.ContainsKey(name))
                ResolveObject?.Invoke(this, new JavascriptBindingEventArgs(this, name));
            return _objects.TryGetValue(name, out var bound) ? bound : null;
        }

        /// <summary>
        /// Calls a method of a bound object as the page's script would: the method is found by the
        /// name the name converter gives it, and each argument goes through the binder.
        /// </summary>
        public object Invoke(string objectName, string methodName, params object[] args)
        {
            var bound = GetBoundObject(objectName) ?? throw new InvalidOperationException("Object not bound: " + objectName);
            var binder = bound.Options?.Binder ?? new DefaultBinder();
            foreach (var method in bound.Value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                var jsName = NameConverter?.ConvertToJavascript(method) ?? method.Name;
                var parameters = method.GetParameters();
                if (jsName != methodName || parameters.Length != args.Length) continue;
                var bindArgs = new object[args.Length];
                for (var i = 0; i < args.Length; i++)
                    bindArgs[i] = binder.Bind(args[i], parameters[i].ParameterType);
                return method.Invoke(bound.Value, bindArgs);
            }
            throw new MissingMethodException(objectName, methodName);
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

    public interface IBinder
    {
        object Bind(object obj, Type targetParamType);
    }

    /// <summary>Converts a value from the page to the parameter type a bound method takes.</summary>
    public class DefaultBinder : IBinder
    {
        public DefaultBinder()
        {
        }

        public DefaultBinder(IJavascriptNameConverter javascriptNameConverter)
        {
            JavascriptNameConverter = javascriptNameConverter;
        }

        protected IJavascriptNameConverter JavascriptNameConverter { get; }

        public virtual object Bind(object obj, Type targetParamType)
        {
            if (obj == null || targetParamType.IsInstanceOfType(obj)) return obj;
            var type = Nullable.GetUnderlyingType(targetParamType) ?? targetParamType;
            if (type.IsEnum) return Enum.Parse(type, obj.ToString(), true);
            return Convert.ChangeType(obj, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
