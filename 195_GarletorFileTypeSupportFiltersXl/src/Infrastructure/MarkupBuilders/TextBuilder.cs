/*
 * Turns parsed text into text markup built from text properties and appends it to the current
 * container of the containers context it was given.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
    internal class TextBuilder : BaseBuilder
    {
        private readonly IDocumentItemFactory _documentItemFactory;
        private readonly IPropertiesFactory _propertiesFactory;

        public TextBuilder(IDocumentItemFactory documentItemFactory,
            IPropertiesFactory propertiesFactory, ContainersContext containersContext, PropertiesContext propertiesContext)
            : base(containersContext, propertiesContext)
        {
            _documentItemFactory = documentItemFactory;
            _propertiesFactory = propertiesFactory;
        }

        /// <summary>
        /// The text is dropped without error when there is no properties factory or no current
        /// container; otherwise it goes at the end of that container.
        /// </summary>
        internal virtual void AddText(string text)
        {
            if (_propertiesFactory == null || ContainersContext.CurrentContainer == null)
            {
                return;
            }

            var textProperties = _propertiesFactory.CreateTextProperties(text);
            var markupText = _documentItemFactory.CreateText(textProperties);
            ContainersContext.CurrentContainer.Add(markupText);
        }
    }
}
