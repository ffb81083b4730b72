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
        List = 1,
        Label = 2,
        Card = 3
    }

    public enum LlUnits
    {
        Millimeter_1_10 = 0,
        Inch_1_100 = 1,
        Millimeter_1_100 = 2,
        Inch_1_1000 = 3,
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
        public Dictionary<LlOption, int> Options { get; } = new Dictionary<LlOption, int>();
        public string PreviewTempPath { get; private set; }
        public string PrinterDefaultsDir { get; private set; }

        public void LlSetOption(LlOption option, int value) => Options[option] = value;
        public void LlPreviewSetTempPath(string path) => PreviewTempPath = path;
        public void LlSetPrinterDefaultsDir(string path) => PrinterDefaultsDir = path;
    }

    public class VariableCollection : Dictionary<string, string>
    {
        public void Add(string name, object value) => this[name] = value?.ToString();

        public void AddFromDictionary(IDictionary<string, string> values)
        {
            foreach (var pair in values) this[pair.Key] = pair.Value;
        }
    }

    public class ListLabel : IDisposable
    {
        public Stream AutoPrinterSettingsStream { get; set; }
        public Stream AutoProjectStream { get; set; }
        public LlProject AutoProjectType { get; set; } = LlProject.List;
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

        public void Print()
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

    public enum LogCategory
    {
        Api,
        DataProvider,
        Printing,
        Other
    }

    [Flags]
    public enum LogLevels
    {
        None = 0,
        Debug = 1,
        Info = 2,
        Warn = 4,
        Error = 8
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
        public ObjectDataProvider(IEnumerable enumeration)
        {
            Enumeration = enumeration;
        }

        public IEnumerable Enumeration { get; }
    }
}

namespace combit.ListLabel22.Repository
{
    public interface IRepository
    {
    }
}
