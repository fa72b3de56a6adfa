// Stand-in for the Word host (Microsoft.Office.Interop.Word): keeps the new documents and their page setup; Word itself is not run.
namespace Microsoft.Office.Interop.Word
{
    public enum WdPaperSize
    {
        wdPaperLetter = 2,
        wdPaperA4 = 7,
        wdPaperCustom = 41
    }

    public class PageSetup
    {
        public PageSetup()
        {
            PaperSize = WdPaperSize.wdPaperA4;
            PageWidth = 595.3f;
            PageHeight = 841.9f;
            LeftMargin = RightMargin = 90f;
            TopMargin = BottomMargin = 72f;
        }

        /// <summary>
        /// Setting PaperSize here leaves PageWidth and PageHeight unchanged; in Word it resizes the
        /// page.
        /// </summary>
        public WdPaperSize PaperSize { get; set; }
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
    }

    public class Document
    {
        private readonly PageSetup _pageSetup = new PageSetup();

        public PageSetup PageSetup { get { return _pageSetup; } }
        public bool IsClosed { get; private set; }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            IsClosed = true;
        }
    }

    public class Documents : System.Collections.Generic.List<Document>
    {
        /// <summary>
        /// Ignores all four arguments, so no template is applied; Word bases the new document on
        /// the given template.
        /// </summary>
        public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            Document doc = new Document();
            Add(doc);
            return doc;
        }
    }

    public class ApplicationClass
    {
        private readonly Documents _documents = new Documents();

        public Documents Documents { get { return _documents; } }
        public bool Visible { get; set; }
        public bool IsQuit { get; private set; }

        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            foreach (Document d in _documents)
                d.Close(ref saveChanges, ref originalFormat, ref routeDocument);
            _documents.Clear();
            Visible = false;
            IsQuit = true;
        }
    }
}
