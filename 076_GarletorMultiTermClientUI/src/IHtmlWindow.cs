/*
 * HTML window contract: shows HTML normally or modally, reports whether open, sets its title, and
 * holds pin-on-top and live refresh flags.
 */
using Garletor.MultiTerm.Client.UI.Interfaces;

namespace Garletor.MultiTerm.Client.UI
{
    public interface IHtmlWindow
    {
        bool IsWindowOpen { get; }

        void Close();

        void SetTitle(string title);

        void ShowHtml(string html);

        void ShowHtmlModal(string html);

        bool ShowPinOnTop { get; set; }

        bool PinOnTop { get; set; }

        bool LiveRefresh { get; set; }

        bool ShowLiveRefresh { get; set; }
    }
}
