// Stand-in for combit List & Label 22: the label engine is not rebuilt. The object takes its
// settings, options and variables; Design and Print need a licence, and the stand-in accepts
// no licensing info, so both throw ListLabelException, as the engine does without a valid licence.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using combit.ListLabel22.Repository;

namespace combit.ListLabel22
{
    public enum LlProject
    {
        Label = 2
    }

    public enum LlUnits
    {
        Millimeter_1_1000 = 4
    }

    public enum LlOption
    {
        HardwareBarcodes
    }

    public class ListLabelException : Exception
    {
        public ListLabelException(string message) : base(message)
        {
        }
    }

    public class LlCore
    {
        private readonly Dictionary<LlOption, int> _options = new Dictionary<LlOption, int>();
        private string _previewTempPath;
        private string _printerDefaultsDir;

        public void LlSetOption(LlOption option, int value) => _options[option] = value;
        public void LlPreviewSetTempPath(string path) => _previewTempPath = path;
        public void LlSetPrinterDefaultsDir(string path) => _printerDefaultsDir = path;
    }

    public class VariableCollection : Dictionary<string, string>
    {
        public void AddFromDictionary(IDictionary<string, string> values)
        {
            foreach (var pair in values) this[pair.Key] = pair.Value;
        }
    }

    public class ListLabel : IDisposable
    {
        public Stream AutoPrinterSettingsStream { get; set; }
        public Stream AutoProjectStream { get; set; }
        public LlProject AutoProjectType { get; set; } = LlProject.Label;
        public string AutoProjectFile { get; set; }
        public bool AutoShowSelectFile { get; set; } = true;
        public bool AutoShowPrintOptions { get; set; } = true;
        public bool CompressStorage { get; set; }
        public bool DrilldownAvailable { get; set; }
        public int EMFResolution { get; set; }
        public IRepository FileRepository { get; set; }
        public char LockNextChar { get; set; }
        public int MaxRTFVersion { get; set; }
        public bool NewDataBindingMode { get; set; }
        public char PhantomSpace { get; set; }
        public Control PreviewControl { get; set; }
        public LlUnits Unit { get; set; }
        public bool UseHardwareCopiesForLabels { get; set; }
        public bool UseTableSchemaForDesignMode { get; set; }
        public string LicensingInfo { get; set; }
        public object DataSource { get; set; }
        public LlCore Core { get; } = new LlCore();
        public VariableCollection Variables { get; } = new VariableCollection();

        public void Design()
        {
            CheckLicence();
        }

        public void Print(string printerName, LlProject projectType, string projectFile)
        {
            CheckLicence();
        }

        private void CheckLicence()
        {
            throw new ListLabelException("List & Label licensing info not accepted: the label engine is a stand-in and takes no licence.");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>What a log message is about (the engine writes no log here).</summary>
    public enum LogCategory
    {
    }

    [Flags]
    public enum LogLevels
    {
    }

    public abstract class LoggerBase
    {
        public abstract void Debug(LogCategory category, string message, params object[] args);
        public abstract void Info(LogCategory category, string message, params object[] args);
        public abstract void Warn(LogCategory category, string message, params object[] args);
        public abstract void Error(LogCategory category, string message, params object[] args);
        public abstract bool WantOutput(LogLevels level, LogCategory category);
    }
}

namespace combit.ListLabel22.DataProviders
{
    public class ObjectDataProvider
    {
        private readonly IEnumerable _enumeration;

        public ObjectDataProvider(IEnumerable enumeration)
        {
            _enumeration = enumeration;
        }
    }
}

namespace combit.ListLabel22.Repository
{
    public interface IRepository
    {
    }
}
