/*
 * Turns this storage into a read-only one. Every member that would change schema, parameters,
 * resources, translation memories, attributes, picklists, translation units, indexes, contexts or
 * frequencies throws a LanguagePlatformException with ErrorCode.ReadOnlyTranslationMemory. Flush
 * and the three transaction methods do nothing. Because none of these members keeps state, callers
 * can use them in any order.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	internal partial class CompiledReadOnlyStorage : IStorage
	{
		#region IStorage Members

		/// <summary>
		/// Always false: this storage does not report itself as in-memory.
		/// </summary>
		public bool IsInMemoryStorage
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Reports false. DeleteTm throws anyway, so no TM deletion ever runs through this storage
		/// and the answer has no effect on it.
		/// </summary>
		public bool DeleteTMRequiresEmptyTM
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// There is never anything to write out, because no member here changes stored data.
		/// </summary>
		public void Flush()
		{
			// nothing
		}

		/// <summary>
		/// Schema creation and schema dropping throw rather than quietly doing nothing, so the
		/// caller learns that the storage cannot change.
		/// </summary>
		public void CreateSchema()
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public void DropSchema()
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		/// <summary>
		/// Always true, which agrees with every write member below throwing
		/// ReadOnlyTranslationMemory.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public void SetParameter(string parameter, string value)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public void SetParameter(int tmId, string parameter, string value)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		/// <summary>
		/// Returns -1 instead of a count. AddResource, DeleteResource and UpdateResource all throw,
		/// so no resource write can ever happen here.
		/// </summary>
		public int GetResourcesWriteCount()
		{
			return -1;
		}

		/// <summary>
		/// Each change to a resource, TM, attribute or picklist throws before it returns anything,
		/// so its bool or int result is never produced.
		/// </summary>
		public bool AddResource(Resource resource)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DeleteResource(int key)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool UpdateResource(Resource resource)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool AttachTMResource(int tmId, int resourceId)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DetachTMResource(int tmId, int resourceId)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool AddTm(TranslationMemory tm)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DeleteTm(int key)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool UpdateTm(TranslationMemory tm)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool AddAttribute(AttributeDeclaration attribute)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DeleteAttribute(int tmId, int key)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DeleteAttribute(int tmId, string name)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool RenameAttribute(int tmId, int attributeKey, string newName)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public int AddPicklistValue(int tmId, int attributeId, PickValue value)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DeletePicklistValue(int tmId, int attributeId, string value)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool RenamePicklistValue(int tmId, int attributeId, string oldName, string newName)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		/// <summary>
		/// Adding, deleting and updating translation units all throw the same read-only error,
		/// whatever the keys or the keepId flag, even when the key list is empty.
		/// </summary>
		public void AddTu(TranslationUnit tu, FuzzyIndexes indexes, bool keepId)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool DeleteTu(int tmId, int key)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public int DeleteTus(int tmId, IEnumerable<int> keys)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public int DeleteAllTus(int tmId)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool UpdateTuHeader(TranslationUnit tu, bool rewriteAttributes)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public bool UpdateTuIndices(TranslationUnit tu, FuzzyIndexes indexes)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		/// <summary>
		/// Clearing a fuzzy index, adding contexts and recomputing frequencies count as writes too,
		/// and they throw.
		/// </summary>
		public void ClearFuzzyIndex(FuzzyIndexes index)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public void AddContexts(int tmId, int tuId, TuContexts contexts)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		public void RecomputeFrequencies(int tmId)
		{
			throw new LanguagePlatformException(ErrorCode.ReadOnlyTranslationMemory);
		}

		/// <summary>
		/// The transaction calls are no-ops rather than throwing. A caller can wrap reads in Begin
		/// followed by Commit or Abort without error, and nothing is ever pending to commit or roll
		/// back.
		/// </summary>
		public void BeginTransaction()
		{
			// nothing to do
		}

		public void CommitTransaction()
		{
			// nothing to do
		}

		public void AbortTransaction()
		{
			// nothing to do
		}

		#endregion
	}
}
