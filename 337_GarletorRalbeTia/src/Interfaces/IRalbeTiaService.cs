using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Model;
using Garletor.RalbeTia.ViewModel;

namespace Garletor.RalbeTia.Interfaces
{
    /// <summary>
    /// Service exposing loaded tip content, the tips provider and user settings.
    /// </summary>
    internal interface IRalbeTiaService : IService
    {
        // Stores the RalbeTia content
        RalbeTiaContent RalbeTiaContent { get; }

        // The abstraction that provides access to the RalbeTia content, either to all tips, or a subset of tips depending on some conditions
        ITipsProvider Provider { get; }

        /// <summary>
        /// User settings for the start-up wizard and seen tips.
        /// </summary>
        IRalbeTiaSettings Settings { get; }
    }
}
