using System;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WinForm;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries
{
    /// <summary>
    /// Builds the HTML preview parts: the generator that writes the preview, the WebView2 controls
    /// and the preview sets that link them.
    /// </summary>
    internal class DotNetLibrariesPreviewComponentBuilder
    {
        /// <summary>
        /// Provides the file type manager used for building.
        /// </summary>
        private readonly Func<IFileTypeManager> _fileTypeManager;

        /// <summary>
        /// Create a new <see cref="DotNetLibrariesPreviewComponentBuilder"/> instance.
        /// </summary>
        /// <param name="fileTypeManager">The file type manager used for building.</param>
        public DotNetLibrariesPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManager)
        {
            // Kept as a delegate so the manager is read on each build, not when this object is
            // created.
            _fileTypeManager = fileTypeManager;
        }
        
        /// <summary>
        /// Create a new <see cref="IFileGenerator"/> with a new <see cref="WinFormHtmlPreviewWriter "/> and <see cref="IBilingualContainer"/>
        /// </summary>
        /// <param name="name">Ignored in this case as there is only one generator.</param>
        /// <returns>A new <see cref="IFileGenerator"/>.</returns>
        public IFileGenerator BuildAbstractGenerator(string name)
        {
            var writer = new WinFormHtmlPreviewWriter();
            // Throws if the manager delegate still returns null at this point.
            return _fileTypeManager().BuildFileGenerator(writer);
        }
        
        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildPreviewControl"/>
        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // The names carry a "PreviewControl_" prefix ahead of the control ids "Html" and
            // "HtmlSideBySide" set in AddHtmlPreviewSet.
            switch (name)
            {
                case "PreviewControl_Html":
                    return new WebView2InternalPreviewController();
                case "PreviewControl_HtmlSideBySide":
                    return new WebView2SideBySidePreviewController();
                default:
                    // Null tells the caller there is no control for that name.
                    return null;
            }
        }

        ///<inheritdoc cref="IFileTypeComponentBuilder.BuildPreviewSetsFactory"/>
        public IPreviewSetsFactory BuildPreviewSetsFactory()
        {
            var previewSetsFactory = _fileTypeManager().BuildPreviewSetsFactory();
            AddHtmlPreviewSet(previewSetsFactory);

            return previewSetsFactory;
        }
        /// <summary>
        /// Adds the HTML <see cref="PreviewSet"/> to the specified <see cref="IPreviewSetsFactory"/>.
        /// </summary>
        /// <param name="previewFactory">The <see cref="IPreviewSetsFactory"/> to add the <see cref="PreviewSet"/> to.</param>
        private void AddHtmlPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // Source, target and side by side preview types are created one by one; if any comes
            // back null, no preview set is added at all.
            var sourcePreviewType = previewFactory.CreatePreviewType<IControlPreviewType>();
            if (sourcePreviewType == null)
                return;

            // All three preview types use the "HtmlPreview" generator; source and target share the
            // single file "Html" control.
            sourcePreviewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            sourcePreviewType.SingleFilePreviewControlId = new PreviewControlId("Html");

            var targetPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>();
            if (targetPreviewType == null)
                return;

            targetPreviewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            targetPreviewType.SingleFilePreviewControlId =
                new PreviewControlId("Html");

            var sideBySidePreviewType = previewFactory.CreatePreviewType<IControlPreviewType>();
            if (sideBySidePreviewType == null)
                return;

            sideBySidePreviewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            // The side by side type uses the source and target control rather than the single file
            // control.
            sideBySidePreviewType.SourceAndTargetPreviewControlId =
                new PreviewControlId("HtmlSideBySide");

            var ctrlPreviewSet = BuildPreviewSet(previewFactory, "HtmlPreview", "Html preview", "Html preview description");

            ctrlPreviewSet.Source = sourcePreviewType;
            ctrlPreviewSet.Target = targetPreviewType;
            ctrlPreviewSet.SideBySide = sideBySidePreviewType;
            // Added under the null key, the same key as the quick tags, and made the default
            // preview so it opens without user choice.
            previewFactory.GetPreviewSets(null).Add(ctrlPreviewSet);
            previewFactory.GetPreviewSets(null).DefaultControlPreview = ctrlPreviewSet.Id;
        }
        /// <summary>
        /// Builds a <see cref="IPreviewSet"/> with the specified <paramref name="id"/>, <paramref name="name"/> and <paramref name="description"/>
        /// using the specified <paramref name="factory"/>.
        /// </summary>
        /// <param name="factory">The <see cref="IPreviewSetsFactory"/> to build the previev set with.</param>
        /// <param name="id">The ID of the <see cref="PreviewSet"/> to build.</param>
        /// <param name="name">The name of the <see cref="PreviewSet"/> to build.</param>
        /// <param name="description">The description of the <see cref="PreviewSet"/> to build.</param>
        /// <returns></returns>
        private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory factory, string id, string name, string description)
        {
            // A null description is kept null instead of being wrapped in a localizable string.
            var previewSet = factory.CreatePreviewSet();

            previewSet.Id = new PreviewSetId(id);
            previewSet.Name = new Core.Globalization.LocalizableString(name);
            previewSet.Description = description == null ? null : new Core.Globalization.LocalizableString(description);

            return previewSet;
        }
    }
}
