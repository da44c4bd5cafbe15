using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's print preview (319) in the program as its bootstrapper builds it. Mono's printing lays out no page
    /// without a printer, and this machine has none: the action tells the user so, and the print's pages are drawn
    /// here on a picture, a row for each segment pair, as many as fit and the rest on the next page.
    /// </summary>
    public class PrintPreviewTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ThePrintShowsTheSegmentPairsPageByPage()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var second = document.TargetSegments.ElementAt(1);
                document.ReplaceTargetRangeWithText(new ContentRange(new Position(second.EndNode), new Position(second.EndNode)), "Press the red button.", null);

                string told = null;
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var box = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
                        if (box != null)
                        {
                            timer.Stop();
                            told = box.GetType().Name + ": " + box.Text;
                            box.Close();
                        }
                    };
                    timer.Start();
                    window.ActionService.GetAction("FileRibbonTab_PrintPreviewAction").Execute();
                }
                var strings = new System.Resources.ResourceManager("Garletor.TranslationStudio.Editor.StringResources", typeof(TranslatableDocument).Assembly);
                Assert.Equal("MessageBoxForm: " + strings.GetString("PrintPreviewAction_Name"), told);

                // A page with room for one row holds the first pair; the second follows on the next page.
                using (var print = new Print(document))
                {
                    Assert.Equal(new[] { true, false }, new[] { print.Page(30), print.Page(30) });
                    Assert.False(print.Page(1000, true));
                    Assert.True(print.Drawn.Any());
                }
            });
        }

        /// <summary>The print, its pages drawn on a picture.</summary>
        private sealed class Print : TranslatableDocumentPrintDocument
        {
            private readonly Bitmap _picture = new Bitmap(800, 1100);

            public Print(TranslatableDocument document) : base(document)
            {
                OnBeginPrint(new PrintEventArgs());
            }

            /// <summary>The dark points of the picture's right half, where the target texts are.</summary>
            public System.Collections.Generic.IEnumerable<Point> Drawn =>
                from x in Enumerable.Range(450, 300) from y in Enumerable.Range(50, 100) where _picture.GetPixel(x, y).GetBrightness() < 0.5 select new Point(x, y);

            public bool Page(int height, bool fromStart = false)
            {
                if (fromStart)
                {
                    OnBeginPrint(new PrintEventArgs());
                }
                using (var graphics = Graphics.FromImage(_picture))
                {
                    graphics.Clear(Color.White);
                    var e = new PrintPageEventArgs(graphics, new Rectangle(50, 50, 700, height), new Rectangle(0, 0, 800, 1100), null);
                    OnPrintPage(e);
                    return e.HasMorePages;
                }
            }

            protected override void Dispose(bool disposing)
            {
                OnEndPrint(new PrintEventArgs());
                _picture.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
