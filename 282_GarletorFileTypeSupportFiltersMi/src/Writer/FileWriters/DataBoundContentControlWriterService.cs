/*
 * Writes the translated text of data-bound content controls back into the custom XML parts they
 * are bound to. UpdateCustomXmlIfContentControlIsDataBound reads w:xpath and w:storeItemID from a
 * tag pair's metadata. It finds the custom XML item for that store id, either cached in
 * CustomXmlContext or found by scanning itemProps parts listed in the content types. It then sets
 * the element the xpath selects to the text extracted from the tag pair and its auto-clones. Edits
 * are held in memory on the loaded XDocument. Execute, run as a sequenced writer step, saves each
 * modified item under the target folder, so updates must come before Execute.
 */
using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
	internal class DataBoundContentControlWriterService : IWriterService
	{
		private const string DataStoreNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/customXml";

		private readonly DataBoundContentControlMarkupDataVisitorService _dataBoundContentControlVisitor;
		private readonly SharedContext _sharedContext;
		private readonly IXmlDocumentService _xmlDocumentService;
		private readonly CustomXmlContext _customXmlContext;
		private readonly CustomXmlContentTypesReaderService _customXmlContentTypesReaderService;
		/// <summary>
		/// The tag pair currently being handled, set by the public entry point and read by
		/// GetTranslatedText.
		/// </summary>
		private ITagPair _tagPair;

		public DataBoundContentControlWriterService(DataBoundContentControlMarkupDataVisitorService dataBoundContentControlVisitor, SharedContext sharedContext,
			IXmlDocumentService xmlDocumentService, CustomXmlContext customXmlContext, CustomXmlContentTypesReaderService customXmlContentTypesReaderService)
		{
			_dataBoundContentControlVisitor = dataBoundContentControlVisitor;
			_sharedContext = sharedContext;
			_xmlDocumentService = xmlDocumentService;
			_customXmlContext = customXmlContext;
			_customXmlContentTypesReaderService = customXmlContentTypesReaderService;
		}

		public virtual void UpdateCustomXmlIfContentControlIsDataBound(ITagPair tagPair)
		{
			_tagPair = tagPair;
			var tagProperties = _tagPair.TagProperties;
			var xpath = tagProperties.GetMetaData("w:xpath");
			// A control without both an xpath and a store item id is not data-bound, so it returns
			// without loading anything.
			if (string.IsNullOrEmpty(xpath)) { return; }
			var storeItemId = tagProperties.GetMetaData("w:storeItemID");
			if (string.IsNullOrEmpty(storeItemId)) { return; }

			// The itemProps paths are read from the content types only when the first data-bound
			// control is met.
			_customXmlContentTypesReaderService.LazyLoadCustomXmlItemPropsRelativeFilePaths();
			UpdateCustomXml(storeItemId, xpath);
		}

		public void SaveCustomXmlItemFiles(string targetDocxFolderPath)
		{
			foreach (var customXmlItem in _customXmlContext.EnumerateModifiedCustomXmlItems())
			{
				SaveCustomXmlItemFile(targetDocxFolderPath, customXmlItem);
			}
		}

		private void SaveCustomXmlItemFile(string targetDocxFolderPath, CustomXmlItem customXmlItem)
		{
			var fullCustomXmlPath = GetFullCustomXmlPath(targetDocxFolderPath, customXmlItem.RelativeFilePath);
			// A path that resolves outside the target folder yields null, and that item is not
			// saved.
			if (fullCustomXmlPath == null) { return; }
			_xmlDocumentService.Save(customXmlItem.CustomXml, fullCustomXmlPath);
		}

		private void UpdateCustomXml(string storeItemId, string xpath)
		{
			// The cache is checked first. A scanned item is stored against its id, so later
			// controls with the same id edit the same XDocument and all their changes are saved
			// together.
			var customXmlItem = _customXmlContext.GetCustomXmlAssociatedToStoreItemId(storeItemId) ?? FindCustomXmlItemFromItemProps(storeItemId);
			if (customXmlItem != null)
			{
				UpdateCustomXmlItem(xpath, customXmlItem);
			}
		}

		private CustomXmlItem FindCustomXmlItemFromItemProps(string storeItemId)
		{
			foreach (var itemPropsRelativeFilePath in _customXmlContext.EnumerateCustomXmlItemPropsRelativeFilePaths())
			{
				var fullItemPropsPath = GetFullCustomXmlPath(itemPropsRelativeFilePath);
				// A path that escapes the extracted archive is skipped and the scan moves on to
				// the next itemProps part.
				if (fullItemPropsPath == null) { continue; }
				var itemPropsXml = LoadXDocument(fullItemPropsPath);
				if (ItemPropsXmlContainsStoreItemId(itemPropsXml, storeItemId))
				{
					var customXmlItemRelativeFilePath = GetCorrespondingCustomXmlItemFileFromItemPropsFile(itemPropsRelativeFilePath);
					var fullCustomXmlPath = GetFullCustomXmlPath(customXmlItemRelativeFilePath);
					if (fullCustomXmlPath == null) { continue; }
					// The item part is loaded with whitespace preserved because it is written
					// back, while the itemProps part is only searched.
					var customXml = LoadXDocument(fullCustomXmlPath, preserveWhitespace : true);
					var customXmlItem = new CustomXmlItem
					{
						CustomXml = customXml,
						RelativeFilePath = customXmlItemRelativeFilePath
					};
					_customXmlContext.AssociateStoreItemIdToCustomXml(storeItemId, customXmlItem);
					return customXmlItem;
				}
			}

			return null;
		}

		private static bool ItemPropsXmlContainsStoreItemId(XDocument itemPropsXml, string storeItemId)
		{
			// The itemID attribute must be in the customXml datastore namespace and must match the
			// store id exactly, including case.
			return itemPropsXml.Descendants(XName.Get("datastoreItem", DataStoreNamespace))
							   .Select(node => new { node, itemIdAttribute = node.Attribute(XName.Get("itemID", DataStoreNamespace)) })
							   .Where(a => a.itemIdAttribute != null && a.itemIdAttribute.Value == storeItemId)
							   .Select(a => a.node)
							   .Any();
		}

		private void UpdateCustomXmlItem(string xpath, CustomXmlItem customXmlItem)
		{
			var element = customXmlItem.CustomXml.XPathSelectElement(xpath);

			// If the xpath selects no element, the custom XML is left unchanged.
			if (element == null) { return; }

			var translatedText = GetTranslatedText();
			// Setting XElement.Value replaces all child nodes with a single text node, so any
			// child elements under the bound element are removed.
			element.Value = translatedText;
		}

		private string GetTranslatedText()
		{
			// The original tag pair comes first, followed by its auto-clones in the order
			// FindAutoClones returns them. Their texts are concatenated, so "Hello " followed by
			// "world" gives "Hello world".
			var tagPairs = new List<ITagPair>{ _tagPair };
			var clonedTagPairs = _tagPair.FindAutoClones();
			tagPairs.AddRange(clonedTagPairs);

			var contentBuilder = new StringBuilder();
			foreach (var tagPair in tagPairs)
			{
				var innerText = _dataBoundContentControlVisitor.ExtractText(tagPair);
				contentBuilder.Append(innerText);
			}

			return contentBuilder.ToString();
		}

		private XDocument LoadXDocument(string filePath, bool preserveWhitespace = false)
		{
			return _xmlDocumentService.Load(filePath, preserveWhitespace);
		}

		private string GetCorrespondingCustomXmlItemFileFromItemPropsFile(string itemPropsRelativeFilePath)
		{
			// Every "/itemProps" occurrence is replaced, so "/customXml/itemProps1.xml" maps to
			// "/customXml/item1.xml".
			return itemPropsRelativeFilePath.Replace("/itemProps", "/item");
		}

		private string GetFullCustomXmlPath(string relativeFilePath)
		{
			return GetFullCustomXmlPath(_sharedContext.ExtractedArchivePath, relativeFilePath);
		}

		private string GetFullCustomXmlPath(string basePath, string relativeFilePath)
		{
			// The paths are joined by plain concatenation, which relies on the relative part name
			// starting with a separator, as content-type part names do.
			var combinedPath = basePath + relativeFilePath;
			var baseFullPath = Path.GetFullPath(basePath + Path.DirectorySeparatorChar);
			var combinedFullPath = Path.GetFullPath(combinedPath);
			// Both paths are resolved and the combined one must lie under the base, ignoring case.
			// A part name like "/../x.xml" resolves above the base and gives null. An accepted
			// path is returned unresolved.
			if (!combinedFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}

			return combinedPath;
		}

		public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
		{
			// Always true, so saving runs on every sequenced write, even when no item was
			// modified.
			return true;
		}

		public void Execute(SequencedFilesWriterServiceConfiguration configuration)
		{
			SaveCustomXmlItemFiles(configuration.TargetFolderPath);
		}
	}
}
