// Stand-in for the PowerPoint host (PowerPoint interop): reads a .pptx package's slide count and size and saves one blank bitmap per slide; slides are not rendered.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsBMP = 19
    }

    public partial class Application
    {
        private readonly Presentations _presentations;

        public Application()
        {
            _presentations = new Presentations();
        }

        public Presentations Presentations
        {
            get { return _presentations; }
        }
    }

    public partial class ApplicationClass : Application
    {
    }

    public partial class Presentations
    {
        private static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main";
        /// <summary>Opens a presentation package: reads its slide list and slide size from ppt/presentation.xml.</summary>
        public Presentation Open(string fileName, MsoTriState readOnly, MsoTriState untitled, MsoTriState withWindow)
        {
            using (ZipArchive package = new ZipArchive(File.OpenRead(fileName), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = package.GetEntry("ppt/presentation.xml");
                if (entry == null)
                    throw new InvalidDataException(fileName + " is not a presentation package.");
                XElement root;
                using (Stream stream = entry.Open())
                    root = XDocument.Load(stream).Root;
                XElement size = root.Element(P + "sldSz");
                XElement list = root.Element(P + "sldIdLst");
                // Without sldSz the package takes the format's default slide of 10 x 7.5 inches.
                long cx = size == null ? 9144000 : (long)size.Attribute("cx");
                long cy = size == null ? 6858000 : (long)size.Attribute("cy");
                int count = list == null ? 0 : list.Elements(P + "sldId").Count();
                return new Presentation(fileName, count, new Size((int)(cx / 9525), (int)(cy / 9525)));
            }
        }
    }

    public partial class Presentation
    {
        private readonly string _fileName;
        private readonly int _slideCount;
        private readonly Size _slideSize;
        private bool _closed;

        public Presentation(string fileName, int slideCount, Size slideSize)
        {
            _fileName = fileName;
            _slideCount = slideCount;
            _slideSize = slideSize;
        }

        /// <summary>ppSaveAsBMP: writes Slide1.BMP, Slide2.BMP, ... (blank, at the slide size in pixels at 96 dpi) into the folder <paramref name="fileName"/>.</summary>
        public void SaveAs(string fileName, PpSaveAsFileType fileFormat, MsoTriState embedTrueTypeFonts)
        {
            if (_closed)
                throw new InvalidOperationException("The presentation is closed.");
            if (fileFormat != PpSaveAsFileType.ppSaveAsBMP)
                throw new NotSupportedException(fileFormat.ToString());
            Directory.CreateDirectory(fileName);
            for (int i = 1; i <= _slideCount; i++)
            {
                using (Bitmap bitmap = new Bitmap(_slideSize.Width, _slideSize.Height, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                        g.Clear(Color.White);
                    bitmap.Save(Path.Combine(fileName, "Slide" + i + ".BMP"), ImageFormat.Bmp);
                }
            }
        }

        public void Close()
        {
            _closed = true;
        }
    }
}
