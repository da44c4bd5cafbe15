/*
 * A read-only view of one tip: its model, icon, optional description image, context ids and
 * content from GetContent.
 */
using System.Collections.Generic;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Interfaces
{
    public interface ITipViewModel
    {
        Tip TipInfo { get; }
        string Icon { get; }
        string DescriptionImage { get; }
        bool HasDescriptionImage { get; }
        List<string> ContextIds { get; }
        string GetContent();
    }
}
