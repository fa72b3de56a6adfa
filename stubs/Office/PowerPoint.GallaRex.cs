// Stand-in for the PowerPoint host, members GallaRex adds (new presentation, title slide, slide size, Visible, Quit); partial to stubs/Office/PowerPoint.cs. PowerPoint itself is not run.
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace PowerPoint
{
    public enum PpSlideLayout
    {
        ppLayoutTitle = 1,
        ppLayoutText = 2,
        ppLayoutBlank = 12
    }

    public partial class Application
    {
        public MsoTriState Visible { get; set; }
        public bool IsQuit { get; private set; }

        public void Quit()
        {
            Visible = MsoTriState.msoFalse;
            IsQuit = true;
        }
    }

    public partial class Presentations
    {
        /// <summary>A new, empty presentation with the default 10 x 7.5 inch slide (720 x 540 pt).</summary>
        public Presentation Add(MsoTriState withWindow)
        {
            return new Presentation("", 0, new System.Drawing.Size(960, 720));
        }
    }

    public class Slide
    {
        public Slide(int index, PpSlideLayout layout)
        {
            SlideIndex = index;
            Layout = layout;
        }

        public int SlideIndex { get; internal set; }
        public PpSlideLayout Layout { get; private set; }
    }

    public class Slides : List<Slide>
    {
        /// <summary>Inserts a slide at the 1-based <paramref name="index"/>.</summary>
        public Slide Add(int index, PpSlideLayout layout)
        {
            Slide slide = new Slide(index, layout);
            Insert(System.Math.Max(0, System.Math.Min(Count, index - 1)), slide);
            for (int i = 0; i < Count; i++)
                this[i].SlideIndex = i + 1;
            return slide;
        }
    }

    public class PageSetup
    {
        public PageSetup()
        {
            SlideWidth = 720f;
            SlideHeight = 540f;
        }

        public float SlideWidth { get; set; }
        public float SlideHeight { get; set; }
    }

    public partial class Presentation
    {
        private readonly Slides _slides = new Slides();
        private readonly PageSetup _pageSetup = new PageSetup();

        public Slides Slides { get { return _slides; } }
        public PageSetup PageSetup { get { return _pageSetup; } }
    }
}
