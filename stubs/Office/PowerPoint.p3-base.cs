// Stand-in for the PowerPoint host: the base members branch p3 writes in stubs/Office/PowerPoint.cs and OfficeCore.cs, here only so this branch builds alone. Remove this file when p3's files are merged.
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace PowerPoint
{
    public partial class Application
    {
        private readonly Presentations _presentations = new Presentations();

        public Presentations Presentations { get { return _presentations; } }
    }

    public partial class ApplicationClass : Application
    {
    }

    public partial class Presentations
    {
    }

    public partial class Presentation
    {
        private readonly string _fileName;

        public Presentation(string fileName, int slideCount, System.Drawing.Size slideSize)
        {
            _fileName = fileName;
        }

        public void Close()
        {
        }
    }
}
