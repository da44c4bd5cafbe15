// Stand-in for Aspose.Diagram's Diagram: loads a Visio drawing in the XML package formats (.vsdx, .vsdm,
// .vssx, .vssm, .vstx, .vstm) into its object model and saves it in the same package format, with what the
// callers changed in the model written back (see VisioPackage). The older binary and XML formats (.vsd, .vdx,
// .vsx, .vtx) can be neither read nor written by the stand-in.
using System;

namespace Aspose.Diagram
{
    public class Diagram
    {
        private readonly VisioPackage _package;

        public Diagram(string fileName)
        {
            _package = new VisioPackage(fileName);
            _package.Load(this);
        }

        public PageCollection Pages { get; } = new PageCollection();

        public MasterCollection Masters { get; } = new MasterCollection();

        public StyleSheetCollection StyleSheets { get; } = new StyleSheetCollection();

        public FontCollection Fonts { get; } = new FontCollection();

        public DocumentProperties DocumentProps { get; } = new DocumentProperties();

        public HeaderFooter HeaderFooter { get; } = new HeaderFooter();

        public ReviewerCollection Reviewers { get; } = new ReviewerCollection();

        public int DocLangID { get; set; }

        public void Save(string fileName, SaveFileFormat format)
        {
            switch (format)
            {
                case SaveFileFormat.Vdx:
                case SaveFileFormat.Vsx:
                case SaveFileFormat.Vtx:
                    throw new NotSupportedException("The Aspose.Diagram stand-in cannot write the Visio XML 2003 formats (" + format + ").");
                default:
                    _package.Save(fileName);
                    break;
            }
        }
    }
}
