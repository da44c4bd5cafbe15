/*
 * Registers every paragraph unit it receives with the content control writer context, with no
 * filtering, so later writer steps can find the units that belong to content controls.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class RegisterParagraphInContentControlContextRoute
    {
        private readonly ContentControlWriterContext _writerContext;

        public RegisterParagraphInContentControlContextRoute(ContentControlWriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        /// <summary>
        /// Virtual, so a subclass can change or extend the registration.
        /// </summary>
        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _writerContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
