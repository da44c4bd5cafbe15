/*
 * Builds a comment marker from the given comment properties and makes it the parser context's
 * current container. Content added to the context afterwards goes inside the marker until that
 * container is exited again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class CommentMarkerConsumer
    {
        #region Private members

        private readonly DocxParserContext _parserContext;
        private readonly GarletorFrameworkService _framework;

        #endregion

        #region Constructors

        public CommentMarkerConsumer(DocxParserContext parserContext, GarletorFrameworkService framework)
        {
            _parserContext = parserContext;
            _framework = framework;
        }

        #endregion

        #region Public methods

        public virtual void Consume(ICommentProperties comment)
        {
            var commentMarker = _framework.CreateCommentMarker(comment);

            // Order matters here: the container that was open before the call is exited before the
            // marker is added, so the marker does not land inside that container.
            _parserContext.ExitCurrentContainer();
            _parserContext.AddContainerAndSetAsCurrentContainer(commentMarker);
        }

        #endregion


    }
}
