using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Frames
{
    /// <summary>
    /// Handles the frame processing.
    /// As content can be in the object attributes as well as inside the
    /// contained graphic objects and also inside the Groups, all these
    /// things are processed inside this route and its context info is
    /// added.
    /// </summary>
    internal class ProcessFrameRoute : FilterRoute<Frame>
    {
        private readonly IDispatcher _dispatcher;
        private readonly ContextInfoManager _contextInfoManager;

        /// <summary>
        /// Initializes a new instance of the ProcessFrameRoute class.
        /// </summary>
        /// <param name="dispatcher">The <see cref="IDispatcher"/> microservice.</param>
        /// <param name="contextInfoManager">The <see cref="ContextInfoManager"/> microservice.</param>
        public ProcessFrameRoute(IDispatcher dispatcher, ContextInfoManager contextInfoManager)
        {
            _dispatcher = dispatcher;
            _contextInfoManager = contextInfoManager;
        }

        protected override bool CanHandle(Frame message)
        {
            return true;
        }

        protected override void Handle(Frame message)
        {
            _contextInfoManager.PushContextAndStructureInfo("garletor:frame");
            // Two pushes here: the frame context and the length restriction. The first pop after
            // the attributes removes only one of them, and the final pop removes the other, so
            // graphic objects are published under a single remaining entry.
            _contextInfoManager.PushLengthRestrictionContext(30000);

            foreach (var attr in message.ObjectAttributes)
            {
                _dispatcher.Publish(attr);
            }

            _contextInfoManager.PopContextAndStructureInfo();

            var graphicObjects = message.GraphicObjects.ToList();
            // Graphic objects are published in the order their CompareTo defines, not in file
            // order; the copy keeps the frame's own collection untouched.
            graphicObjects.Sort((a, b) => a.CompareTo(b));

            foreach (var go in graphicObjects)
            {
                _dispatcher.Publish(go);
            }

            _contextInfoManager.PopContextAndStructureInfo();
        }
    }
}
