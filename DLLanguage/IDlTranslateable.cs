namespace DLLanguage
{
    /// <summary>
    /// A form or control that sets its captions from <see cref="Properties.Resources"/>.
    /// Translate is called again after the language has changed.
    /// </summary>
    public interface IDlTranslateable
    {
        void Translate();
    }
}
