// Stand-in for the Excel host (Microsoft.Office.Interop.Excel): keeps the new workbooks; Excel itself is not run.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATChart = -4109,
        xlWBATWorksheet = -4167
    }

    public class Workbook
    {
        public Workbook(object template)
        {
            Template = template;
        }

        public object Template { get; private set; }
        public bool IsClosed { get; private set; }

        /// <summary>
        /// Ignores its arguments and leaves the workbook in Workbooks; Excel removes a closed
        /// workbook from that collection.
        /// </summary>
        public void Close(object saveChanges, object fileName, object routeWorkbook)
        {
            IsClosed = true;
        }
    }

    public class Workbooks : System.Collections.Generic.List<Workbook>
    {
        public Workbook Add(object template)
        {
            Workbook book = new Workbook(template);
            base.Add(book);
            return book;
        }
    }

    public class ApplicationClass
    {
        private readonly Workbooks _workbooks = new Workbooks();

        public Workbooks Workbooks { get { return _workbooks; } }
        public bool Visible { get; set; }
        public bool IsQuit { get; private set; }

        public void Quit()
        {
            foreach (Workbook b in _workbooks)
                b.Close(false, null, null);
            _workbooks.Clear();
            Visible = false;
            IsQuit = true;
        }
    }
}
