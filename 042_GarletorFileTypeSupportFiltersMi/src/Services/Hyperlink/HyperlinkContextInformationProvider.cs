/*
 * Builds the descriptive text shown as context information for hyperlinks attached to
 * illustrations such as pictures, groups, diagrams and text boxes. Each description picks a
 * resource template by the kind of illustration and by which part of the hyperlink is meant
 * (tooltip, address, email recipient or email subject), then formats it with the illustration's
 * name through ContextInformationHelper.FormatDescription. GetUriContextInformation chooses one of
 * the three private builders from the hyperlink type, and GetTooltipContextInformation applies the
 * same illustration switch directly. The only state is the injected paragraph service, which is
 * used solely to answer ExtractHyperlinks, so the methods need no particular call order.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    #region Using Directives

    using Common;

    using Constants;

    using Core.Common;

    using Illustration;

    using Resources;

    #endregion

    /// <summary>
    /// Hyperlink context information provider framework service.
    /// </summary>
    internal class HyperlinkContextInformationProvider
    {
        #region Fields (1)

        /// <summary>
        /// The hyperlink paragraph infrastructure service.
        /// </summary>
        private readonly HyperlinkParagraphInfrastructureService
            _hyperlinkParagraphInfrastructureService;

        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// Gets a value indicating whether extract hyperlinks.
        /// </summary>
        public virtual bool ExtractHyperlinks
        {
            // The flag is read from the service on every access rather than copied at
            // construction, so it always matches the service's current value.
            get
            {
                // The constructor does not check for null, so a null service surfaces here as a
                // NullReferenceException on first read, not when the provider is built.
                return _hyperlinkParagraphInfrastructureService.
                    ExtractHyperlinks;
            }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Initialises an instance of the HyperlinkContextInformationProvider
        /// class.
        /// </summary>
        /// <param name="hyperlinkParagraphInfrastructureService">
        /// The hyperlink paragraph infrastructure service.
        /// </param>
        public HyperlinkContextInformationProvider(
            HyperlinkParagraphInfrastructureService
                hyperlinkParagraphInfrastructureService)
        {
            // Only ExtractHyperlinks uses this service; the description methods below work purely
            // from their arguments and the resource classes.
            _hyperlinkParagraphInfrastructureService =
                hyperlinkParagraphInfrastructureService;
        }

        #endregion Constructors

        #region Methods (5)

        // Public Methods (2) 

        /// <summary>
        /// Gets the hyperlink tooltip context information.
        /// </summary>
        /// <param name="illustration">
        /// The illustration, image, drawing to retrieve the hyperlink context
        /// information for.
        /// </param>
        /// <returns>
        /// The hyperlink tooltip context information.
        /// </returns>
        public string GetTooltipContextInformation(
            IllustrationBase illustration)
        {
            // IllustrationType is nullable; when it has no value the switch is skipped and the
            // text box template below is used. The illustration itself is not checked, so passing
            // null throws here.
            if (illustration.IllustrationType != null)
            {
                // Any enum value not listed in these cases also drops out of the switch and ends
                // at the text box fallback.
                switch (illustration.IllustrationType.Value)
                {
                    // For example, a picture named "Logo" gets the image tooltip template
                    // formatted with "Logo".
                    case IllustrationType.Picture:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    ImageHyperlinkTooltipContextInformation,
                                illustration.GetName());

                    // The three group variants are treated alike and share one group template.
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    GroupHyperlinkTooltipContextInformation,
                                illustration.GetName());

                    // Diagram templates come from DrawingMLResources, not
                    // ContextInformationResources, so a new diagram string must be added to that
                    // resource set.
                    case IllustrationType.Diagram:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramHyperlinkTooltipContextInformation,
                                illustration.GetName());

                    // A single diagram point has its own template, separate from the whole
                    // diagram's.
                    case IllustrationType.DiagramPoint:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramPointHyperlinkTooltipContextInformation,
                                illustration.GetName());
                }
            }

            // Text box is the fallback for both a missing illustration type and an unmatched one,
            // so any new illustration type that needs its own wording must get its own case above.
            return
                ContextInformationHelper.FormatDescription(
                    ContextInformationResources.
                        TextBoxHyperlinkTooltipContextInformation,
                    illustration.GetName());
        }

        /// <summary>
        /// Gets the hyperlink uri context information.
        /// </summary>
        /// <param name="hyperlinkType">
        /// The hyperlink type.
        /// </param>
        /// <param name="illustration">
        /// The illustration, image, drawing to retrieve the hyperlink context
        /// information for.
        /// </param>
        /// <returns>
        /// The hyperlink uri context information.
        /// </returns>
        public string GetUriContextInformation(
            HyperlinkType hyperlinkType,
            IllustrationBase illustration)
        {
            // Maps the hyperlink part to the builder for it; each builder repeats the same
            // illustration switch with its own set of templates.
            switch (hyperlinkType)
            {
                // Both recipient forms share one description, so the qualified name form gets the
                // same wording as the plain recipient.
                case HyperlinkType.EmailRecipient:
                case HyperlinkType.EmailRecipientQualifiedName:
                    return
                        GetHyperlinkEmailRecipientContextInformationDescription
                            (illustration);

                // The email subject gets its own template set, distinct from the recipient's.
                case HyperlinkType.EmailSubject:
                    return
                        GetHyperlinkEmailSubjectContextInformationDescription
                            (illustration);

                // A site link and a site search link both describe the address, sharing the
                // address templates.
                case HyperlinkType.Site:
                case HyperlinkType.SiteSearch:
                    return
                        GetHyperlinkAddressContextInformationDescription(
                            illustration);
            }

            // Every other hyperlink type yields an empty string rather than null. In that case the
            // illustration is never touched, so even a null illustration returns here without
            // error.
            return string.Empty;
        }

        // Private Methods (3) 

        /// <summary>
        /// Gets the hyperlink address context information description.
        /// </summary>
        /// <param name="illustration">
        /// The illustration, image, drawing to retrieve the hyperlink context
        /// information for.
        /// </param>
        /// <returns>
        /// The hyperlink address context information description.
        /// </returns>
        private string
            GetHyperlinkAddressContextInformationDescription(
                IllustrationBase
                    illustration)
        {
            // As in the tooltip method, a null type skips the switch and ends at the text box
            // address template.
            if (illustration.IllustrationType != null)
            {
                // Example trace: a Site hyperlink on a picture reaches this switch from
                // GetUriContextInformation and returns the image address template formatted with
                // the picture's name.
                switch (illustration.IllustrationType.Value)
                {
                    case IllustrationType.Picture:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    ImageHyperlinkAddressContextInformation,
                                illustration.GetName());

                    // All three group variants share the group address template.
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    GroupHyperlinkAddressContextInformation,
                                illustration.GetName());

                    // The diagram and diagram point address templates come from
                    // DrawingMLResources.
                    case IllustrationType.Diagram:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramHyperlinkAddressContextInformation,
                                illustration.GetName());

                    case IllustrationType.DiagramPoint:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramPointHyperlinkAddressContextInformation,
                                illustration.GetName());
                }
            }

            // Reached for a null or unlisted illustration type; GetName is called only in
            // whichever branch returns, once per call.
            return
                ContextInformationHelper.FormatDescription(
                    ContextInformationResources.
                        TextBoxHyperlinkAddressContextInformation,
                    illustration.GetName());
        }

        /// <summary>
        /// Gets the hyperlink email recipient context information description.
        /// </summary>
        /// <param name="illustration">
        /// The illustration, image, drawing to retrieve the hyperlink context
        /// information for.
        /// </param>
        /// <returns>
        /// The hyperlink email recipient context information description.
        /// </returns>
        private string
            GetHyperlinkEmailRecipientContextInformationDescription(
                IllustrationBase
                    illustration)
        {
            // Serves both EmailRecipient and EmailRecipientQualifiedName; with no illustration
            // type set, the text box recipient template is used.
            if (illustration.IllustrationType != null)
            {
                // The cases mirror the tooltip and address switches, so a new illustration type
                // must be added to all four switches to stay consistent.
                switch (illustration.IllustrationType.Value)
                {
                    // A picture uses the image recipient template.
                    case IllustrationType.Picture:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    ImageHyperlinkEmailRecipientContextInformation,
                                illustration.GetName());

                    // The three group variants map to a single recipient template.
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    GroupHyperlinkEmailRecipientContextInformation,
                                illustration.GetName());

                    // As elsewhere, diagram wording lives in DrawingMLResources.
                    case IllustrationType.Diagram:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramHyperlinkEmailRecipientContextInformation,
                                illustration.GetName());

                    // A diagram point gets its own recipient template.
                    case IllustrationType.DiagramPoint:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramPointHyperlinkEmailRecipientContextInformation,
                                illustration.GetName());
                }
            }

            // Text box recipient template for a missing or unlisted illustration type.
            return
                ContextInformationHelper.FormatDescription(
                    ContextInformationResources.
                        TextBoxHyperlinkEmailRecipientContextInformation,
                    illustration.GetName());
        }

        /// <summary>
        /// Gets the hyperlink email subject context information description.
        /// </summary>
        /// <param name="illustration">
        /// The illustration, image, drawing to retrieve the hyperlink context
        /// information for.
        /// </param>
        /// <returns>
        /// The hyperlink email subject context information description.
        /// </returns>
        private string
            GetHyperlinkEmailSubjectContextInformationDescription(
                IllustrationBase
                    illustration)
        {
            // Reached only for EmailSubject hyperlinks; a null illustration type goes straight to
            // the text box subject template.
            if (illustration.IllustrationType != null)
            {
                // Same illustration mapping as the other builders, applied to the subject
                // templates.
                switch (illustration.IllustrationType.Value)
                {
                    // A picture uses the image subject template.
                    case IllustrationType.Picture:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    ImageHyperlinkEmailSubjectContextInformation,
                                illustration.GetName());

                    // The three group variants share the group subject template.
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return
                            ContextInformationHelper.FormatDescription(
                                ContextInformationResources.
                                    GroupHyperlinkEmailSubjectContextInformation,
                                illustration.GetName());

                    // The diagram subject template comes from DrawingMLResources.
                    case IllustrationType.Diagram:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramHyperlinkEmailSubjectContextInformation,
                                illustration.GetName());

                    // A diagram point has its own subject template, also from DrawingMLResources.
                    case IllustrationType.DiagramPoint:
                        return
                            ContextInformationHelper.FormatDescription(
                                DrawingMLResources.
                                    DiagramPointHyperlinkEmailSubjectContextInformation,
                                illustration.GetName());
                }
            }

            // Text box subject template for a missing or unlisted illustration type, matching the
            // fallback used by the other three builders.
            return
                ContextInformationHelper.FormatDescription(
                    ContextInformationResources.
                        TextBoxHyperlinkEmailSubjectContextInformation,
                    illustration.GetName());
        }



        #endregion Methods
    }
}
