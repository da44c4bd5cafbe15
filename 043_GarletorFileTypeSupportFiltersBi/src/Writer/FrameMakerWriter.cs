/*
 * Collects translated paragraph units, then rebuilds the native output by re-reading the original
 * MIF source and dispatching each entity through the writer's routes. Paragraph units are sorted
 * into one of three contexts by their default context type, and those contexts are ordered once
 * the file is complete. FileComplete opens the output writer and registers it with the reporter
 * and output properties in GlobalInstancesContainerForWriter. It then starts a route collection
 * built from WriterRoutesConfiguration, publishes every source entity to the dispatcher, and ends
 * the collection. Initialize must run before ProcessParagraphUnit, and GetProposedOutputFileInfo
 * and SetOutputProperties before FileComplete, because each sets fields the later call reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autofac;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using IFileSystemService = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.IFileSystemService;
using Resources = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer
{
  /// <summary>
  /// Native Writer
  /// </summary>
  internal sealed class FrameMakerWriter : AbstractBilingualFileTypeComponent, ISettingsAware, IBilingualWriter, INativeOutputSettingsAware
  {
    /// <summary>
    /// Path of the source file that FileComplete re-reads; only GetProposedOutputFileInfo assigns
    /// it.
    /// </summary>
    private string _sourceFilePath;
    private readonly IComponentContext _diContainer;
    private INativeOutputFileProperties _fileProperties;
    /// <summary>
    /// Null until Initialize resolves it, so ProcessParagraphUnit and FileComplete depend on
    /// Initialize having run first.
    /// </summary>
    private ParagraphUnitContext _paragraphUnitContext;
    private AutoNumberDefinitionContext _autoNumberDefinitionContext;
    private ElementAttributeParagraphsContext _elementAttributeParagraphsContext;
    /// <summary>
    /// Starts true and is replaced only when the sniffer metadata carries a HasUtf8Bom value.
    /// </summary>
    private bool _shouldWriteUtf8Bom = true;

    public FrameMakerWriter(IComponentContext componentContext)
    {
      _diContainer = componentContext;
    }

    /// <summary>
    /// Copies the common and non-translatable style settings for the given configuration id from
    /// the bundle into the FrameMakerSettingsContext resolved from the container.
    /// </summary>
    public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
    {
      var settingsContext = _diContainer.Resolve<FrameMakerSettingsContext>();
      settingsContext.CommonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
      settingsContext.NonTranslatableStylesSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
    }

    /// <summary>
    /// The document properties are not used; this only resolves the three contexts that
    /// ProcessParagraphUnit fills.
    /// </summary>
    public void Initialize(IDocumentProperties documentInfo)
    {
      _paragraphUnitContext = _diContainer.Resolve<ParagraphUnitContext>();
      _autoNumberDefinitionContext = _diContainer.Resolve<AutoNumberDefinitionContext>();
      _elementAttributeParagraphsContext = _diContainer.Resolve<ElementAttributeParagraphsContext>();
    }

    public void SetOutputProperties(INativeOutputFileProperties properties)
    {
      _fileProperties = properties;
    }

    /// <summary>
    /// The proposed encoding is always UTF-8, whatever the input properties say. As a side effect
    /// the call records the source path, which FileComplete needs.
    /// </summary>
    public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
    {
      var encoding = Encoding.UTF8;
      proposedFileInfo.Encoding = new Garletor.Core.Globalization.Codepage(encoding);

      _sourceFilePath = GetSourceFilePath(fileProperties);
    }

    /// <summary>
    /// Only the first dependency entry with the FrameMaker id decides the result. Its current path
    /// is used if FileExists is set; otherwise its original path is used if that exists on disk. If
    /// neither holds, the method throws with the original path. When no entry has the id, it throws
    /// with no file name.
    /// </summary>
    private string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
    {
      var fileSystemService = _diContainer.Resolve<IFileSystemService>();
      foreach (var dependencyFileProperty in fileProperties.DependencyFiles)
      {
        if (dependencyFileProperty.Id == "FrameMaker.DependencyFileId")
        {
          if (dependencyFileProperty.FileExists)
          {
            return dependencyFileProperty.CurrentFilePath;
          }
          if (fileSystemService.GetFileInfo(dependencyFileProperty.OriginalFilePath).Exists)
          {
            return dependencyFileProperty.OriginalFilePath;
          }
          throw new FileNotFoundException(Resources.Messages.SourceFileNotFound, dependencyFileProperty.OriginalFilePath);
        }
      }
      throw new FileNotFoundException(Resources.Messages.SourceFileNotFound);
    }

    /// <summary>
    /// Both steps read FileConversionProperties from the same file info: first the languages, then
    /// the BOM flag.
    /// </summary>
    public void SetFileProperties(IFileProperties fileInfo)
    {
      KeepLanguageSettings(fileInfo);
      ShouldWriteUtf8Bom(fileInfo);
    }

    /// <summary>
    /// Stores the source and target languages in LanguageUpdateContext and sets the source and
    /// target text directions in TextDirectionContext.
    /// </summary>
    private void KeepLanguageSettings(Framework.BilingualApi.IFileProperties fileInfo)
    {
      var languageUpdateContext = _diContainer.Resolve<LanguageUpdateContext>();
      languageUpdateContext.TargetLanguage = fileInfo.FileConversionProperties.TargetLanguage;
      languageUpdateContext.SourceLanguage = fileInfo.FileConversionProperties.SourceLanguage;

      var textDirectionContext = _diContainer.Resolve<TextDirectionContext>();
      textDirectionContext.SetSourceLanguageTextDirection(fileInfo.FileConversionProperties.SourceLanguage);
      textDirectionContext.SetTargetLanguageTextDirection(fileInfo.FileConversionProperties.TargetLanguage);
    }

    /// <summary>
    /// A missing FileConversionProperties or missing sniffer info leaves the current flag
    /// unchanged.
    /// </summary>
    private void ShouldWriteUtf8Bom(IFileProperties fileInfo)
    {
      var fileConversionProperties = fileInfo.FileConversionProperties;
      if (fileConversionProperties?.FileSnifferInfo == null)
      {
        return;
      }

      // bool.Parse ignores case, so "True" and "false" both parse, but any other text throws a
      // FormatException. A missing key keeps the default of writing a BOM.
      var metaData = fileConversionProperties.FileSnifferInfo.GetMetaData("HasUtf8Bom");
      if (metaData != null)
      {
        _shouldWriteUtf8Bom = bool.Parse(metaData);
      }
    }

    /// <summary>
    /// Must run before any entity is published, since the shared container is what exposes the open
    /// output writer, the reporter and the output properties.
    /// </summary>
    private void RegisterFrameworkInstances(TextWriter targetWriter)
    {
      var globalInstancesContainerForWriter = _diContainer.Resolve<GlobalInstancesContainerForWriter>();
      globalInstancesContainerForWriter.MessageReporter = MessageReporter;
      globalInstancesContainerForWriter.OutputFileProperties = _fileProperties;
      globalInstancesContainerForWriter.TextWriter = targetWriter;
    }

    /// <summary>
    /// The checks are exclusive, so each unit is added to exactly one context. Auto-number and
    /// element-attribute units go to their own contexts, and every other context type goes to the
    /// general paragraph unit context.
    /// </summary>
    public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
      var context = paragraphUnit.DefaultContext().ContextType;

      if (context == Resources.CustomContextInformation.AutoNumberName)
      {
        _autoNumberDefinitionContext.Add(paragraphUnit);
        return;
      }

      if (context == Resources.CustomContextInformation.ElementAttributeName)
      {
        _elementAttributeParagraphsContext.Add(paragraphUnit);
        return;
      }

      _paragraphUnitContext.Add(paragraphUnit);
    }

    public void FileComplete()
    {
      // Sorts the general units by their starting location in the source before the source is read
      // back in order.
      _paragraphUnitContext.OrderParagraphsByStartingLocation();
      _autoNumberDefinitionContext.OrderParagraphs();
      _elementAttributeParagraphsContext.OrderParagraphs();

      var fileSystemService = _diContainer.Resolve<IFileSystemService>();
      // The BOM flag is applied here when the output file is opened; the writer stays open for the
      // whole dispatch.
      using (var writer = fileSystemService.PrepareWriter(_fileProperties.OutputFilePath, _shouldWriteUtf8Bom))
      {
        RegisterFrameworkInstances(writer);

        var writerRoutesConfiguration = _diContainer.Resolve<WriterRoutesConfiguration>();

        var dispatcher = _diContainer.Resolve<IDispatcher>();
        var activeRoutesConfigurationProvider = _diContainer.Resolve<ActiveRoutesConfigurationProvider>();

        //start new collection
        activeRoutesConfigurationProvider.Process(EntityType.CollectionStartTag, writerRoutesConfiguration);

        // The source is read as a chain: file reader, token reader, then entity reader. ReadEntity
        // returns null at the end of the input, which stops the loop.
        using (var fileReader = fileSystemService.PrepareReader(_sourceFilePath))
        {
          using (var tokenReader = new TokenReader(fileReader))
          {
            using (var entityReader = new EntityReader(tokenReader))
            {
              MifEntity entity;

              while ((entity = entityReader.ReadEntity()) != null)
              {
                dispatcher.Publish(entity);
              }

              // Closing the collection can fail with a type mismatch. That mismatch is reported as
              // an unexpected end of file rather than passed on as is.
              try
              {
                activeRoutesConfigurationProvider.Process(EntityType.CollectionEndTag, writerRoutesConfiguration);
              }
              catch (MismatchConfigurationTypeException)
              {
                throw new Garletor.FileTypeSupport.Framework.FileTypeSupportException(Resources.Messages.UnexpectedEndOfFileException);
              }

              writer.Flush();
            }
          }
        }
      }
    }

    /// <summary>
    /// Does nothing; all output is produced in FileComplete.
    /// </summary>
    public void Complete()
    {
    }

    #region IDisposable Members

    /// <summary>
    /// Holds no resources of its own; every reader and writer is disposed inside FileComplete.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion
  }

  /// <summary>
  /// Pairs a paragraph unit with the location parsed once, at construction, from its StartsAt
  /// metadata.
  /// </summary>
  internal class GarletorParagraphUnit
  {
    public EntityLocation StartsAt { get; }

    public IParagraphUnit ParagraphUnit { get; }

    public GarletorParagraphUnit(IParagraphUnit paragraphUnit)
    {
      ParagraphUnit = paragraphUnit;
      StartsAt = ParseLocation("StartsAt");
    }

    /// <summary>
    /// The result of TryParse is ignored, so missing or unparsable metadata yields whatever
    /// TryParse leaves in the out argument.
    /// </summary>
    private EntityLocation ParseLocation(string locationName)
    {
      var location = ParagraphUnit.DefaultContext().GetMetaData(locationName);
      EntityLocation.TryParse(location, out var parsedLocation);
      return parsedLocation;
    }
  }

  internal class WriterRoutesConfiguration : IRoutesProvider
  {
    private readonly IComponentContext _diContainer;

    /// <summary>
    /// Null until InitializeRoutes first runs; after that it is reused.
    /// </summary>
    public Dictionary<Type, List<IFilterRoute>> Routes { get; private set; }

    public WriterRoutesConfiguration(IComponentContext diContainer)
    {
      _diContainer = diContainer;
    }

    /// <summary>
    /// Repeat calls return at once, so the routes are built only once per instance. The enter-scope
    /// route is added first and the exit-scope route last. The entity-updating routes come before
    /// the write routes, and CopySourceToTargetRoute is the last of the write routes.
    /// </summary>
    public void InitializeRoutes()
    {
      if (Routes != null)
      {
        return;
      }

      Routes = new Dictionary<Type, List<IFilterRoute>>();

      this.AddRoute(_diContainer.Resolve<Parser.Parsing.EntityScope.EnterEntityScopeRoute>());
      foreach (var route in GetRoutesModifyingMifEntity(_diContainer))
      {
        this.AddRoute(route);
      }
      this.AddRoute(_diContainer.Resolve<Writer.Routes.ParsingRoutesForWriter.WriterFontCatalogDispatchRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteParagraphRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteTextLineRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteVariableFormatRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteAutoNumberDefinitionRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteMathRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteElementAffixRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteEdBannerTextRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteCrossReferenceFormatRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteObjectAttributeRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteFileInfoEntryRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.SkipDocFileInfoRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.WriteTextRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.CfTagPairRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.SpecialCharactersPlaceholderRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.MarkerPlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.CrossReferencePlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.AnchoredFramePlaceholderRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.FootnotePlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.VariablePlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.SymbolPlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.TablePlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.QuickInsertTagPairRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.UnsupportedContentPlaceholderRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.ElementPlaceholderRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.ElementTagPairRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.ConditionalTagPairRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.TextInsetPlaceholderFoundRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.MarkupDataRoutes.NtsPlaceholderRoute>());
      this.AddRoute(_diContainer.Resolve<Writer.Routes.CopySourceToTargetRoute>());
      this.AddRoute(_diContainer.Resolve<Parser.Parsing.EntityScope.ExitEntityScopeRoute>());
    }

    /// <summary>
    /// Static so the same updater set can be obtained without an instance. Each call resolves the
    /// routes again and returns a new list in the order language, direction, alignment.
    /// </summary>
    public static List<FilterRoute<MifEntity>> GetRoutesModifyingMifEntity(IComponentContext diContainer)
    {
      return new List<FilterRoute<MifEntity>>
      {
        diContainer.Resolve<Writer.Routes.EntityUpdaterRoutes.LanguageUpdateRoute>(),
        diContainer.Resolve<Writer.Routes.EntityUpdaterRoutes.DirectionUpdateRoute>(),
        diContainer.Resolve<Writer.Routes.EntityUpdaterRoutes.AlignmentUpdateRoute>(),
      };
    }
  }
}
