/*
 * Replaces a Word hyperlink with one empty placeholder run that stores the link's id, anchor and,
 * when set, tooltip as metadata, and passes its runs back separately as a sentence so the linked
 * text can still be handled.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.FeatureHandlers
{
    internal static class HyperlinkHandler
    {
        internal static Run HandleHyperlink(Hyperlink hyperlink, out Sentence hyperlinkContent)
        {
            var runElements = hyperlink.Elements<Run>().ToList();
            // Only direct Run children are taken, spanning indices 0 to Count - 1, so three runs
            // give the range 0 to 2.
            hyperlinkContent = new Sentence(runElements, 0, runElements.Count - 1, false);            
            var hyperlinkStart = OpenXmHelper.CreatePlaceholderRun(string.Empty, "hyperlink");
            OpenXmHelper.AddMetadata(hyperlinkStart, "hyperlinkID", hyperlink.Id);
            OpenXmHelper.AddMetadata(hyperlinkStart, "hyperlinkAnchor", hyperlink.Anchor);
            // Id and anchor are always stored, but the tooltip only when the hyperlink sets one.
            if (hyperlink.Tooltip != null)
            {
                OpenXmHelper.AddMetadata(hyperlinkStart, "hyperlinkTooltip", hyperlink.Tooltip);
            }
            return hyperlinkStart;
        }
    }
}
