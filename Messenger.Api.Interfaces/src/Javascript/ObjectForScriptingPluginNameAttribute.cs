/*
 * Names the scripting plugin that a class provides; a class takes at most one, and subclasses
 * inherit it unless they apply their own.
 */
using System;

namespace Messenger.Api.Interfaces.Javascript
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ObjectForScriptingPluginNameAttribute : Attribute
    {
        public string Name { get; set; }

        public ObjectForScriptingPluginNameAttribute(string name)
        {
            this.Name = name;
        }
    }
}
