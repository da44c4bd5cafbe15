/*
 * Wraps a document item factory and a properties factory to build the paragraph units, text,
 * placeholders, structure info and context info the parsers emit. InitializeFactories must run
 * first, because every other method dereferences the stored factories. Each paragraph unit gets a
 * fresh context-properties object before any context is attached to it.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Color = System.Drawing.Color;
using IContextInfo = Garletor.FileTypeSupport.Framework.NativeApi.IContextInfo;
using ITextProperties = Garletor.FileTypeSupport.Framework.NativeApi.ITextProperties;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common
{
	internal class GarletorFrameworkService
	{
		/// <summary>
		/// Both factories stay null until InitializeFactories is called.
		/// </summary>
		private IDocumentItemFactory _documentItemFactory;
		private IPropertiesFactory _propertiesFactory;

		public void InitializeFactories(IDocumentItemFactory documentFactory,
			IPropertiesFactory propertiesFactory)
		{
			_documentItemFactory = documentFactory;
			_propertiesFactory = propertiesFactory;
		}
		/// <summary>
		/// Builds an unlocked, translatable unit with empty contexts. Callers attach their own
		/// context and structure info afterwards, as the WinForms parser does.
		/// </summary>
		public IParagraphUnit CreateParagraphUnit()
		{
			var paragraphUnit = _documentItemFactory
				.CreateParagraphUnit(LockTypeFlags.Unlocked);
			paragraphUnit.Properties.Contexts = _propertiesFactory.CreateContextProperties();
			return paragraphUnit;
		}

		/// <summary>
		/// The element context is added before the file context, so it comes first in the unit's
		/// context list.
		/// </summary>
		public IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo, IStructureInfo structureInfo, IContextInfo fileContextInfo)
		{
			var paragraphUnit = _documentItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
			paragraphUnit.Properties.Contexts = _propertiesFactory.CreateContextProperties();
			paragraphUnit.Properties.Contexts.StructureInfo = structureInfo;
			paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
			paragraphUnit.Properties.Contexts.Contexts.Add(fileContextInfo);
			return paragraphUnit;
		}

		/// <summary>
		/// The unit is locked as structure rather than translatable content, and carries a single
		/// default ContextInfo.
		/// </summary>
		public IParagraphUnit CreateStructureParagraphUnit()
		{
			var paragraphUnit = _documentItemFactory.CreateParagraphUnit(LockTypeFlags.Structure);
			paragraphUnit.Properties.Contexts = _propertiesFactory.CreateContextProperties();
			paragraphUnit.Properties.Contexts.Contexts.Add(new ContextInfo());
			return paragraphUnit;
		}

		public IText CreateText(string inputText)
		{
			var textProperties = _propertiesFactory.CreateTextProperties(inputText);
			return _documentItemFactory.CreateText(textProperties);
		}

		/// <summary>
		/// The hint keeps the placeholder together with the surrounding text when segmenting, and
		/// the display text is the placeholder text itself.
		/// </summary>
		public IPlaceholderTag CreatePlaceholder(string placeholderText)
		{
			var properties = _propertiesFactory.CreatePlaceholderTagProperties(placeholderText);
			properties.SegmentationHint = SegmentationHint.IncludeWithText;
			properties.DisplayText = placeholderText;
			return _documentItemFactory.CreatePlaceholderTag(properties);
		}

		/// <summary>
		/// Builds the root structure node for a file: type resourceFileName, code File, the given
		/// display name, and no parent.
		/// </summary>
		public IStructureInfo CreateFileStructureInfo(string displayName)
		{
			var contextInfo = CreateStandardContextInfo("resourceFileName", "File", displayName);
			return _propertiesFactory.CreateStructureInfo(contextInfo, true, null);
		}

		/// <summary>
		/// Links the context under parentStructureInfo. A null parent makes a root node, as
		/// CreateFileStructureInfo does.
		/// </summary>
		public IStructureInfo StructureInfo(IContextInfo contextInfo, bool useDisplayName, IStructureInfo parentStructureInfo)
		{
			return _propertiesFactory.CreateStructureInfo(contextInfo, true, parentStructureInfo);
		}

		/// <summary>
		/// Sets the Information purpose and a fixed light gray colour. Unlike CreateContextInfo, it
		/// sets no description.
		/// </summary>
		public IContextInfo CreateStandardContextInfo(string type, string code, string displayName)
		{
			var context = _propertiesFactory.CreateContextInfo(type);
			context.Purpose = ContextPurpose.Information;
			context.DisplayColor = Color.LightGray;
			context.DisplayCode = code;
			context.DisplayName = displayName;
			return context;
		}

		/// <summary>
		/// Its parameter list matches the delegate that ContextInfoFactory.CreateContextInfo
		/// expects, so it can be passed there as a method group.
		/// </summary>
		public IContextInfo CreateContextInfo(string type, string code, string displayName, string description, Color color)
		{
			var context = _propertiesFactory.CreateContextInfo(type);
			context.Purpose = ContextPurpose.Information;
			context.DisplayColor = color;
			context.DisplayCode = code;
			context.DisplayName = displayName;
			context.Description = description;
			return context;
		}
	}
}
