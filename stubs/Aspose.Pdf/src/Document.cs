// Stand-in for Aspose.PDF for .NET: a PDF document over PDFsharp. Pages are 1-based. A page taken
// from another document is copied in through a PDFsharp import of that document.
using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf
{
    [Flags]
    public enum Permissions
    {
        PrintDocument = 1 << 2,
        PrintingQuality = 1 << 11
    }

    public enum CryptoAlgorithm
    {
        AESx256
    }

    public enum SaveFormat
    {
        Pdf
    }

    public class RenderingOptions
    {
        public bool BarcodeOptimization { get; set; }
    }

    public class Document : IDisposable
    {
        private byte[] _source;
        private string _password;
        private int _changes;
        private PdfDocument _import;
        private int _importChanges = -1;

        public Document()
        {
            Pdf = new PdfDocument();
            Pages = new PageCollection(this);
        }

        public Document(string filename) : this(File.ReadAllBytes(filename))
        {
        }

        public Document(Stream input) : this(ReadAll(input))
        {
        }

        private Document(byte[] bytes)
        {
            _source = bytes;
            Pdf = Open(bytes, PdfDocumentOpenMode.Modify);
            Pages = new PageCollection(this);
        }

        internal PdfDocument Pdf { get; private set; }

        public PageCollection Pages { get; }

        /// <summary>
        /// Sets the user and owner passwords and the permissions; the document is encrypted when
        /// it is saved.
        /// </summary>
        public void Encrypt(string userPassword, string ownerPassword, Permissions permissions, CryptoAlgorithm cryptoAlgorithm)
        {
            var security = Pdf.SecuritySettings;
            Pdf.SecurityHandler.SetEncryptionToV5(true);
            security.UserPassword = userPassword;
            security.OwnerPassword = ownerPassword;
            _password = ownerPassword;
            security.PermitPrint = permissions.HasFlag(Permissions.PrintDocument);
            security.PermitFullQualityPrint = permissions.HasFlag(Permissions.PrintingQuality);
            security.PermitModifyDocument = false;
            security.PermitExtractContent = false;
            security.PermitAnnotations = false;
            security.PermitFormsFill = false;
            security.PermitAssembleDocument = false;
            Changed();
        }

        public void Save(string outputFileName)
        {
            using (var stream = File.Create(outputFileName))
            {
                Save(stream, SaveFormat.Pdf);
            }
        }

        public void Save(Stream outputStream, SaveFormat format)
        {
            var bytes = ToBytes();
            outputStream.Write(bytes, 0, bytes.Length);
        }

        public void FreeMemory()
        {
        }

        public void Dispose()
        {
            _import?.Dispose();
            Pdf.Dispose();
        }

        internal void Changed()
        {
            _changes++;
        }

        /// <summary>
        /// The document as it stands, as PDF bytes. PDFsharp saves a document only once, so the
        /// saved bytes are opened again to go on with.
        /// </summary>
        internal byte[] ToBytes()
        {
            if (_changes == 0 && _source != null) return _source;
            using (var stream = new MemoryStream())
            {
                Pdf.Save(stream, false);
                _source = stream.ToArray();
            }
            Pdf.Dispose();
            Pdf = Open(_source, PdfDocumentOpenMode.Modify);
            _changes = 0;
            return _source;
        }

        private PdfDocument Open(byte[] bytes, PdfDocumentOpenMode mode)
        {
            return _password == null
                ? PdfReader.Open(new MemoryStream(bytes), mode)
                : PdfReader.Open(new MemoryStream(bytes), _password, mode);
        }

        /// <summary>This document's page, opened for import into another document.</summary>
        internal PdfPage ImportablePage(int index)
        {
            if (_import == null || _importChanges != _changes)
            {
                _import?.Dispose();
                _import = Open(ToBytes(), PdfDocumentOpenMode.Import);
                _importChanges = _changes;
            }
            return _import.Pages[index];
        }

        private static byte[] ReadAll(Stream input)
        {
            using (var copy = new MemoryStream())
            {
                input.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }

    public class PageCollection
    {
        private readonly Document _document;

        internal PageCollection(Document document)
        {
            _document = document;
        }

        public int Count => _document.Pdf.PageCount;

        public Page this[int number]
        {
            get
            {
                if (number < 1 || number > Count) throw new IndexOutOfRangeException("Page " + number + " of " + Count);
                return new Page(_document, _document.Pdf.Pages[number - 1]);
            }
        }

        /// <summary>Adds a copy of a page, which may come from another document.</summary>
        public Page Add(Page page)
        {
            var source = ReferenceEquals(page.Document, _document) ? page.PdfPage : page.Document.ImportablePage(page.Index);
            var added = _document.Pdf.AddPage(source);
            _document.Changed();
            return new Page(_document, added);
        }

        public void Delete(int number)
        {
            _document.Pdf.Pages.RemoveAt(number - 1);
            _document.Changed();
        }

        public void FreeMemory()
        {
        }
    }

    public class Page
    {
        internal Page(Document document, PdfPage page)
        {
            Document = document;
            PdfPage = page;
        }

        internal Document Document { get; }
        internal PdfPage PdfPage { get; }

        /// <summary>0-based index of the page in its document.</summary>
        internal int Index
        {
            get
            {
                var pages = Document.Pdf.Pages;
                for (var i = 0; i < pages.Count; i++)
                    if (ReferenceEquals(pages[i], PdfPage)) return i;
                throw new InvalidOperationException("The page is no longer part of its document.");
            }
        }

        internal int Number => Index + 1;

        public Resources Resources => new Resources(this);
    }
}
