/*
 * Writes slicer parts with translated captions. SlicerRoute takes slicer start tags that carry a
 * caption and looks up the slicer recorded in SlicersWriterContext for the same name and cache. It
 * then writes a copy whose caption holds the recorded text. SlicersFallbackWriterRoute copies
 * every entity that no route marked as handled and clears the mark on those that were.
 * SlicersDispatcherConfiguration registers the specific route first and the fallback second.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers
{
    class SlicerRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly SlicersWriterContext _slicersWriterContext;

        public SlicerRoute(DispatchContext dispatchContext, SlicersWriterContext slicersWriterContext)
        {
            _dispatchContext = dispatchContext;
            _slicersWriterContext = slicersWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            //gather data from start tag
            if (!entity.LocalNameIs("slicer") || entity.IsEndTag())
                return false;

            // A slicer without a caption attribute has nothing to replace and is left to the
            // fallback route.
            if (!entity.HasAttribute("caption")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            var slicer = GetRecordedSlicer(entity);
            // An unrecorded slicer stays unflagged, so the fallback route copies it unchanged.
            if (slicer == null) return;
            _dispatchContext.SetEntityHandled();
            var clone = entity.Clone();
            // The caption comes from the paragraph unit recorded for this slicer by
            // TableSlicerParagraphUnitRoute. The clone leaves the parsed entity as it was.
            clone.SetAttribute("caption", slicer.Caption);
            _slicersWriterContext.MarkupWriter.Write(clone.ToString());
        }

        private Parser.Grid.Tables.TableSlicer GetRecordedSlicer(Entity entity)
        {
            // Both attributes are read because the lookup matches a slicer on its own name and its
            // cache definition's name together.
            var name = entity.GetAttributeValue("name");
            var cacheName = entity.GetAttributeValue("cache");
            return _slicersWriterContext.GetSlicer(name, cacheName);
        }
    }

    class SlicersDispatcherConfiguration : Core.Infrastructure.IDispatcherConfiguration
    {
        private readonly Core.Infrastructure.Container _container;

        public SlicersDispatcherConfiguration(Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public void Configure(Core.Infrastructure.IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<SlicerRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SlicersFallbackWriterRoute>());
        }
    }

    class SlicersFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly SlicersWriterContext _slicersWriterContext;

        public SlicersFallbackWriterRoute(DispatchContext dispatchContext, SlicersWriterContext slicersWriterContext)
        {
            _dispatchContext = dispatchContext;
            _slicersWriterContext = slicersWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Accepts every entity, so anything the earlier routes did not write is still copied
            // to the output.
            return true;
        }

        public void Handle(Entity entity)
        {
            // Clearing the flag resets it for the next entity. Without this, every later entity
            // would be skipped and dropped from the output.
            if (_dispatchContext.IsEntityHandled)
            {
                _dispatchContext.InvalidateEntityHandled();
                return;
            }
            _slicersWriterContext.MarkupWriter.Write(entity.ToString());
        }
    }
}
