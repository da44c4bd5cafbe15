using System;
using System.IO;
using System.Xml;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.definition;
using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;


namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	/// <summary>
	/// Direct call to the JS function.
	/// </summary>
	public class LocalEditConnector : DefaultExceptionHandler, MtixEditConnector, EditConnector
	{
		/// <summary>
		/// Each constant names a page script that is called through the ScriptInvoker.
		/// </summary>
		private const String JS_APPLYLAYOUT = "applyLayout";
		private const String JS_CLOSEENTRY = "closeEntry";
		private const String JS_GETBIDIWRITEINDEXES = "getBidiWriteIndexes";
		private const String JS_GETCURRENTUSER = "getCurrentUser";
		private const String JS_GETDEFAULTENTRYCLASSID = "getDefaultEntryClassId";
		private const String JS_GETENTRY = "getEntry";
		private const String JS_GETENTRYCLASSES = "getEntryClasses";
		private const String JS_GETENTRYCLASSIDS = "getEntryClassIds";
		private const String JS_GETWRITEENTRYCLASSES = "getWriteEntryClasses";
		private const String JS_GETWRITEENTRYCLASSIDS = "getWriteEntryClassIds";
		private const String JS_GETSCHEMA = "getSchema";
		private const String JS_GETINDEXES = "getIndexes";
		private const String JS_GETWRITEINDEXES = "getWriteIndexes";
		private const String JS_GETREMOVEINDEXES = "getRemoveIndexes";
		private const String JS_ISCHANGEENTRYCLASS = "isChangeEntryClass";
		private const String JS_ISENTRYLEVELREAD = "isEntryLevelRead";
		private const String JS_ISENTRYLEVELWRITE = "isEntryLevelWrite";
		private const String JS_ISFULLFORM = "isFullForm";
		private const String JS_MERGE = "merge";
		private const String JS_SAVEENTRY = "saveEntry";
		private const String JS_SEARCH = "search";
		private const String JS_ISFILEEXISTS = "isFileExists";

		/// <summary>
		/// This is the literal separator the scripts use to join array results into one string.
		/// </summary>
		private const String JS_ARRAYDELIMITER = "ARRAYDELIMITER";

		private DefinitionInfo _definitionInfo;
		private ScriptInvoker _scriptInvoker;

		public LocalEditConnector(ScriptInvoker scriptInvoker)
		{
			_scriptInvoker = scriptInvoker;
		}

		public void closeEntry()
		{
			_scriptInvoker.Call(JS_CLOSEENTRY, null);
		}

		/// <summary>
		/// Returns information about user rights, writeable languages and indexes
		/// </summary>
		public virtual DefinitionInfo DefinitionInfo
		{
			get
			{
				// The rights are read from the scripts once and cached for the life of this
				// connector.
				if(_definitionInfo == null)
				{
					_definitionInfo = createDefinitionInfo();
				}
				return _definitionInfo;
			}
		}
		
		public XmlDocument EntryDocument
		{
			get
			{
				Object documentReadObject = _scriptInvoker.Call(JS_GETENTRY, null);
				// This line throws a NullReferenceException if the script returns no entry.
				String documentRead = documentReadObject.ToString();
				// An entry without a readable concept id counts as new and receives the default
				// entry class.
				if (!isExistingEntry(documentRead))
				{
					// When the document is new, set the entry class
					Object defaultEntryClassIdObject = _scriptInvoker.Call(JS_GETDEFAULTENTRYCLASSID, null);
					// Can be null if there are no write entry classes accessable
					if(defaultEntryClassIdObject!=null)
					{
						// The unboxing cast requires the script to return a boxed int, and any
						// other numeric type throws.
						int defaultEntryClassId = (int)defaultEntryClassIdObject;
						documentRead = XmlUtils.setDefaultEntryClass(documentReadObject.ToString(), defaultEntryClassId);
					}
				}
				try
				{
					return DomLoader.loadDocument(documentRead);
				}
				catch(infrastructure.core.exception.DrarovexException e)
				{
					// A load failure is handed to the handler, and the caller then gets null.
					handleException(e);
				}
				return null;
			}
		}

		public XmlDocument SchemaDocument
		{
			get
			{
				Object documentRead = _scriptInvoker.Call(JS_GETSCHEMA, null);
				try
				{
					return DomLoader.loadDocument(documentRead.ToString());
				}
				catch(infrastructure.core.exception.DrarovexException e)
				{
					handleException(e);
				}
				return null;
			}
		}

		public virtual XmlDocument merge(String content, String entryId)
		{
			String documentRead = (String)_scriptInvoker.Call(JS_MERGE, new Object[] {
				content,
				entryId});
			try
			{
				return DomLoader.loadDocument(documentRead);
			}
			catch(infrastructure.core.exception.DrarovexException e)
			{
				handleException(e);
			}
			return null;
		}

		public String renderLayout(String entryXml)
		{
			Object layoutObject = _scriptInvoker.Call(JS_APPLYLAYOUT, new string[] { entryXml });
			if (layoutObject != null)
			{
				return layoutObject.ToString();
			}
			return null;
		}

		public bool saveEntry(String entryXml)
		{
			// Value throws if the script returns null, so the save script must always return a
			// boolean.
			bool? saveEntryObject = (bool?)_scriptInvoker.Call(JS_SAVEENTRY, new string[] { entryXml });
			return saveEntryObject.Value;
		}

		public virtual String[] search(String query, String sourceIndex, int maxHits, bool returnIds)
		{
			String searchResult = (String)_scriptInvoker.Call(JS_SEARCH, new object[] {
				query,
				sourceIndex,
				maxHits,
				returnIds});

			String[] idIndexPairs = null;
			if (searchResult != null)
			{
				// A null result stays null, so callers must handle null as well as an empty array.
				idIndexPairs = StringHelperClass.Split(searchResult, JS_ARRAYDELIMITER, true);
			}

			return idIndexPairs;
		}

		/// <summary>
		/// Check if specific file exists on server.
		/// </summary>
		/// <param name="filePath">Path to file relative to edit website root folder</param>
		/// <returns>True if file exists, false otherwise</returns>
		public virtual bool isFileExists(string filePath)
		{
			bool? isFileExists = (bool?)_scriptInvoker.Call(JS_ISFILEEXISTS, new string[] { filePath });
			// A null answer is treated as false.
			return isFileExists.HasValue && isFileExists.Value;
		}

		/// <summary>
		/// Get user permissions and editing possibilities.
		/// </summary>
		/// <returns>Definition info like user permissions or languages number types and others settings</returns>
		private DefinitionInfo createDefinitionInfo()
		{
			MtixDefinitionInfo definitionInfo = new MtixDefinitionInfo();

			definitionInfo.CurrentUser = (String)_scriptInvoker.Call(JS_GETCURRENTUSER, null);

			// Write entry classes are used instead of the normal getEntryClasses since a user
			// might be able to read but not write entry classes
			String entryClasses = (String)_scriptInvoker.Call(JS_GETWRITEENTRYCLASSES, null);
			// The class names and the class ids come from separate calls and are expected to stay
			// aligned position by position.
			String[] entryClassesArray = StringHelperClass.Split(entryClasses, JS_ARRAYDELIMITER, true);
			definitionInfo.EntryClasses = entryClassesArray;

			String entryClassIds = (String)_scriptInvoker.Call(JS_GETWRITEENTRYCLASSIDS, null);
			String[] entryClassIdsArray = StringHelperClass.Split(entryClassIds, JS_ARRAYDELIMITER, true);
			definitionInfo.EntryClassIds = entryClassIdsArray;

			String indexes = (String)_scriptInvoker.Call(JS_GETINDEXES, null);
			String[] indexesArray = StringHelperClass.Split(indexes, JS_ARRAYDELIMITER, true);
			if (indexesArray != null)
			{
				// Only the full index list is sorted, case-insensitively, and the write, remove
				// and bidi lists keep the script's order.
				Array.Sort(indexesArray, StringComparer.InvariantCultureIgnoreCase);
			}
			definitionInfo.Indexes = indexesArray;

			// Write indexes is used instead of the normal getIndexes since a user
			// might be able to read but not write specific indexes
			String writeIndexes = (String)_scriptInvoker.Call(JS_GETWRITEINDEXES, null);
			String[] writeIndexesArray = StringHelperClass.Split(writeIndexes, JS_ARRAYDELIMITER, true);
			definitionInfo.WriteIndexes = writeIndexesArray;

			// Remove indexes is used instead of the normal getIndexes since a user
			// might be able to read but not write specific indexes
			String removeIndexes = (String)_scriptInvoker.Call(JS_GETREMOVEINDEXES, null);
			String[] removeIndexesArray = StringHelperClass.Split(removeIndexes, JS_ARRAYDELIMITER, true);
			definitionInfo.RemoveIndexes = removeIndexesArray;

			String bidiWriteIndexes = (String)_scriptInvoker.Call(JS_GETBIDIWRITEINDEXES, null);
			String[] bidiWriteIndexesArray = StringHelperClass.Split(bidiWriteIndexes, JS_ARRAYDELIMITER, true);
			definitionInfo.BidiWriteIndexes = bidiWriteIndexesArray;

			// Each of these flags throws if its script returns null.
			definitionInfo.ChangeEntryClass = ((bool?)_scriptInvoker.Call(JS_ISCHANGEENTRYCLASS, null)).Value;
			definitionInfo.EntryLevelRead = ((bool?)_scriptInvoker.Call(JS_ISENTRYLEVELREAD, null)).Value;
			definitionInfo.EntryLevelWrite = ((bool?)_scriptInvoker.Call(JS_ISENTRYLEVELWRITE, null)).Value;
			definitionInfo.FullForm = ((bool?)_scriptInvoker.Call(JS_ISFULLFORM, null)).Value;

			return definitionInfo;
		}

		/// <summary>
		/// An entry whose id cannot be read, including one that fails to parse, counts as new.
		/// </summary>
		private bool isExistingEntry(String entry)
		{
			return (XmlUtils.getEntryId(entry) != null);
		}
	}
}
