/*
 * Defines the data handed to an HTML viewer dialog, and a factory contract that creates a window
 * typed by that data.
 */
using Garletor.Platform.Interfaces.UI;

namespace Garletor.ProjectApi
{
    public class HtmlViewDialogData
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public Settings.CustomAttributeTypeEnum Type { get; set; }
    }

    public interface IHtmlViewerDialogFactory
    {
        IWindow<HtmlViewDialogData> CreateHtmlViewerDialog(HtmlViewDialogData data);
    }
}
