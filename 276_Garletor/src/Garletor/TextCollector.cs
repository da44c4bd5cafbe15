/*
 * Flattens markup into one string by visiting it in document order. Text and tag content are
 * appended as they are met, while segments, markers, locked content and revision markers pass
 * straight through to their children, and location markers add nothing. Read Text after visiting;
 * the builder is never reset, so a reused instance appends to its earlier output.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Text;

namespace Garletor;

internal class TextCollector : IMarkupDataVisitor
{
    private StringBuilder _StringBuilder;

    public string Text
    {
        get
        {
            string ret_result;
            ret_result = _StringBuilder.ToString();
            GC.KeepAlive(this);
            return ret_result;
        }
    }

    public TextCollector() : base()
    {
        _StringBuilder = new StringBuilder();
    }

    public virtual void VisitTagPair(ITagPair tagPair)
    {
        // Start tag content, then inner content, then end tag content keeps the pair's order, so
        // "<b>", "hi" and "</b>" give "<b>hi</b>".
        _StringBuilder.Append(tagPair.StartTagProperties.TagContent);
        VisitMarkupDataContainerContent(tagPair);
        _StringBuilder.Append(tagPair.EndTagProperties.TagContent);
        GC.KeepAlive(this);
    }

    public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
    {
        _StringBuilder.Append(tag.Properties.TagContent);
        GC.KeepAlive(this);
    }

    public virtual void VisitText(IText text)
    {
        _StringBuilder.Append(text.Properties.Text);
        GC.KeepAlive(this);
    }

    public virtual void VisitSegment(ISegment segment)
    {
        VisitMarkupDataContainerContent(segment);
    }

    public virtual void VisitLocationMarker(ILocationMarker location)
    {
        return;
    }

    public virtual void VisitCommentMarker(ICommentMarker marker)
    {
        VisitMarkupDataContainerContent(marker);
    }

    public virtual void VisitOtherMarker(IOtherMarker marker)
    {
        VisitMarkupDataContainerContent(marker);
    }

    public virtual void VisitLockedContent(ILockedContent lockedContent)
    {
        // Locked content is walked through its Content container, not through the locked item
        // itself.
        VisitMarkupDataContainerContent(lockedContent.Content);
        GC.KeepAlive(this);
    }

    public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
    {
        VisitMarkupDataContainerContent(revisionMarker);
    }

    /// <summary>
    /// Each child dispatches back into this collector, which is how the recursion through nested
    /// containers happens.
    /// </summary>
    public void VisitMarkupDataContainerContent(IAbstractMarkupDataContainer container)
    {
        foreach (IAbstractMarkupData abstractMarkupData in container)
        {
            abstractMarkupData.AcceptVisitor(this);
        }
        GC.KeepAlive(this);
    }
}
