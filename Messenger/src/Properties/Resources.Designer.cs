namespace Messenger.Properties
{
    /// <summary>
    /// The images of the program (Properties/Resources.resx), read through one ResourceManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Messenger.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap add_button_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_button_16x16", Culture);

        internal static global::System.Drawing.Bitmap save_edit_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_edit_16x16", Culture);

        internal static global::System.Drawing.Bitmap mail_open => (global::System.Drawing.Bitmap)ResourceManager.GetObject("mail_open", Culture);
    }
}
