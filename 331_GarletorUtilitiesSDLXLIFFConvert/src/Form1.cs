/*
 * Builds the converter's main window and exports a bilingual file for review. The constructor
 * stacks the settings control over an export button, and a click on the button runs
 * ExportForReview. That method asks for the input and output paths, then has the file type manager
 * parse the input. During the parse, a FileReader built with the output path and ExtractComments
 * set acts as the bilingual processor. Failures are shown in message boxes rather than passed on
 * to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;

namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    /// <summary>
    /// The program's main window, with the conversion's settings and the export of a bilingual file to a review
    /// document (a Word table of its segments), read through the file-type framework's file type manager.
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            this.Text = "Bilingual File Convertor";
            var settings = new UpdateSegmentUI(new GeneratorSettings()) { Dock = DockStyle.Fill };
            var export = new Button { Text = "Export for review...", Dock = DockStyle.Bottom, Height = 30 };
            export.Click += (sender, e) => ExportForReview();
            // The client area is the settings control's size at creation plus the button's height,
            // so neither starts cut off.
            this.ClientSize = new System.Drawing.Size(settings.Width, settings.Height + export.Height);
            // The fill control is added before the bottom-docked button. WinForms docks controls
            // in reverse collection order, so the button takes its strip first and the settings
            // fill the rest.
            this.Controls.Add(settings);
            this.Controls.Add(export);
        }

        /// <summary>
        /// Asks for a bilingual file and the review document to write, and writes it.
        /// </summary>
        private void ExportForReview()
        {
            using (var open = new OpenFileDialog { Filter = "Bilingual files (*.sdlxliff)|*.sdlxliff" })
            using (var save = new SaveFileDialog { Filter = "Word documents (*.docx)|*.docx" })
            {
                if (open.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Proposes a name from the input file, for example doc.sdlxliff gives
                // doc.review.docx.
                save.FileName = Path.GetFileNameWithoutExtension(open.FileName) + ".review.docx";
                if (save.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    var converter = DefaultFileTypeManager.CreateInstance(true).GetConverter(open.FileName, (sender, e) =>
                    {
                        // Only Error-level messages are shown; lower levels pass silently. The
                        // handler does not throw, so parsing goes on once the box is closed.
                        if (e.Level == ErrorLevel.Error)
                        {
                            MessageBox.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    });
                    converter.AddBilingualProcessor(new FileReader(new GarletorXliffConvertorSettings { OutputFilePath = save.FileName, ExtractComments = true }));
                    // Parse runs the whole conversion with the processor attached, so the success
                    // box below appears only after Parse has returned.
                    converter.Parse();
                    MessageBox.Show(this, save.FileName, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exception)
                {
                    // Any exception from creating the converter, adding the processor or parsing
                    // ends the export here, showing only its message.
                    MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
