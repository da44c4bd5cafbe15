/*
 * Turns a picture content-control tag pair into a single placeholder tag, and wraps that
 * placeholder in a new revision marker when the pair's first child is a revision.
 * ConvertPictureContentControlTagPair inspects that first child and finds the original picture
 * placeholder, either directly or one level inside a revision marker. BuildFinalPlaceholder then
 * builds the replacement from the tag pair's content, display text and metadata.
 * BuildFinalRevisionMarker copies the revision's type, author, date and metadata onto a freshly
 * created marker that holds the new placeholder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Linq;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using System.Linq;

    /// <summary>
    /// Class that serves as service for picture content controls.
    /// The service works with ITagPair
    /// </summary>
    internal class PictureContentControlService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// Factory delegate, invoked at each use rather than resolved once in the constructor.
        /// </summary>
        private readonly System.Func<IDocumentItemFactory> _documentItemFactory;

        public PictureContentControlService(GarletorFrameworkService garletorFrameworkService, System.Func<IDocumentItemFactory> documentItemFactory)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _documentItemFactory = documentItemFactory;
        }

        /// <summary>
        /// Method that creates the file's ContentControl instance from the ContentControl tag pair
        /// This method creates one placeholder for every ContentControl tag pair
        /// </summary>
        /// <param name="contentControlTagPair">Content control tag pair that was read from the file</param>
        /// <returns>The ContentControl instance of the file format which represents the ContentControl tag pair</returns>
        public virtual IAbstractMarkupData ConvertPictureContentControlTagPair(ITagPair contentControlTagPair)
        {
            // Only the first child is examined; any other children of the tag pair are not carried
            // into the result.
            var initialPicPlaceholderRev = contentControlTagPair.FirstOrDefault();
            if (initialPicPlaceholderRev == null)
            {
                // An empty tag pair still yields a placeholder, built solely from the tag pair's
                // own properties.
                return BuildFinalPlaceholder(contentControlTagPair);
            }

            // A first child that is a revision marker means the picture was tracked as a change,
            // so the output must be wrapped in a matching revision.
            var initialPicPlaceholderRevNested1 = initialPicPlaceholderRev as IRevisionMarker;

            IPlaceholderTag initialPicPlaceholder;
            if (initialPicPlaceholderRevNested1 != null)
            {
                // Looks one level down for the placeholder; if the revision is empty or its first
                // child is not a placeholder, the cast yields null and no placeholder metadata is
                // copied.
                initialPicPlaceholder = initialPicPlaceholderRevNested1.FirstOrDefault() as IPlaceholderTag;
            }
            else
            {
                // Any first child that is neither a revision marker nor a placeholder leaves this
                // null, giving the same result as the empty case.
                initialPicPlaceholder = initialPicPlaceholderRev as IPlaceholderTag;
            }

            var finalPlaceholderContent = BuildFinalPlaceholder(contentControlTagPair, initialPicPlaceholder);
            if (initialPicPlaceholderRevNested1 != null)
            {
                // Revision case: the new placeholder is returned inside a new marker, not on its
                // own.
                return BuildFinalRevisionMarker(initialPicPlaceholderRevNested1, finalPlaceholderContent);
            }

            return finalPlaceholderContent;
        }

        private IPlaceholderTag BuildFinalPlaceholder(ITagPair contentControlTagPair, IPlaceholderTag initialPicturePlaceholder = null)
        {
            // The placeholder's tag content and display text come from the tag pair, not from the
            // original placeholder.
            var finalPicturePlaceholder = _garletorFrameworkService.CreatePlaceholder(contentControlTagPair.TagProperties.TagContent);
            var finalPicturePlaceholderProps = finalPicturePlaceholder.Properties;
            finalPicturePlaceholderProps.DisplayText = contentControlTagPair.TagProperties.DisplayText;

            if (initialPicturePlaceholder != null)
            {
                // Metadata from the original placeholder, when one was found, is applied first.
                finalPicturePlaceholderProps.SetMetadataCollection(initialPicturePlaceholder.Properties.MetaData);
            }

            // The tag pair's metadata is applied after the placeholder's, whichever path led here.
            finalPicturePlaceholderProps.SetMetadataCollection(contentControlTagPair.TagProperties.MetaData);
            return finalPicturePlaceholder;
        }

        private IRevisionMarker BuildFinalRevisionMarker(
            IRevisionMarker initialRevisionMarker,
            IAbstractMarkupData finalPlaceholder)
        {
            // A new revision is built with the original revision type, and then author, date and
            // metadata are copied over, so only these properties carry across.
            var finalRevisionMarkerProps = _documentItemFactory().CreateRevisionProperties(initialRevisionMarker.Properties.RevisionType);
            var finalRevisionMarker = _documentItemFactory().CreateRevision(finalRevisionMarkerProps);
            finalRevisionMarker.Properties.Author = initialRevisionMarker.Properties.Author;
            finalRevisionMarker.Properties.Date = initialRevisionMarker.Properties.Date;
            finalRevisionMarker.Properties.SetMetadataCollection(initialRevisionMarker.Properties.MetaData);

            finalRevisionMarker.Add(finalPlaceholder);
            return finalRevisionMarker;
        }
    }
}
