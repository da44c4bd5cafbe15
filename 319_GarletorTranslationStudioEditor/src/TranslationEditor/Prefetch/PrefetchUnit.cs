/*
 * Pairs a segment container node with the PlainTextMapper for its source text; both are set once
 * in the constructor and are read-only from outside afterwards.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Prefetch
{
  internal class PrefetchUnit : IPrefetchUnit
  {
    public ISegmentContainerNode Segment { get; private set; }

    public PlainTextMapper SourceTextMapper { get; private set; }

    public PrefetchUnit(ISegmentContainerNode segment, PlainTextMapper sourceTextMapper)
    {
      SourceTextMapper = sourceTextMapper;
      Segment = segment;
    }
  }
}
