/*
 * Declares the translation memory operations as a WCF service contract, and each operation can
 * fault with a FaultDescription. Every call names a Container. CreateTranslationMemory hands back
 * a PersistentObjectToken, and the calls that work on one memory take that token as tmId, with
 * unit-level calls taking a second token for the unit. Add calls are steered by ImportSettings and
 * answer with ImportResult objects, whose TuId can feed the unit-level get, delete and field
 * calls. Iterator-driven calls take their iterator by ref, so its state travels back to the
 * caller.
 */
using System.ServiceModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The translation memory service: every call names the container the memories live in and,
	/// where it works on one memory, that memory's id. Faults carry a <see cref="FaultDescription"/>.
	/// </summary>
	[ServiceContract]
	public interface ITranslationMemoryService
	{
		[OperationContract, FaultContract(typeof(FaultDescription))]
		ServerInfo QueryServerInfo(Container container);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		PersistentObjectToken CreateTranslationMemory(Container container, TranslationMemorySetup setup);

		/// <summary>
		/// On the client, PersistentObjectToken.Equals compares Guids only when both tokens carry a
		/// non-empty one and compares Ids otherwise, and it hashes by Id alone, so tokens from this
		/// call and from CreateTranslationMemory can still be matched when one of them lacks its
		/// Guid.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		TranslationMemorySetup GetTranslationMemoryFromId(Container container, PersistentObjectToken tmId);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		TranslationMemorySetup GetTranslationMemoryFromName(Container container, string name);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		bool ChangeTranslationMemory(Container container, TranslationMemorySetup setup);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		bool DeleteTranslationMemory(Container container, PersistentObjectToken tmId);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		int GetTuCount(Container container, PersistentObjectToken tmId);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult AddTranslationUnit(Container container, PersistentObjectToken tmId, TranslationUnit tu, ImportSettings settings);

		/// <summary>
		/// The batch add returns an ImportResult array. The Masked form also takes a bool array
		/// beside the units, and the AddOrUpdate forms add an int array of previous translation
		/// hashes beside them.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult[] AddTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, ImportSettings settings);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult[] AddTranslationUnitsMasked(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, ImportSettings settings, bool[] mask);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult[] AddOrUpdateTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult[] AddOrUpdateTranslationUnitsMasked(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);

		/// <summary>
		/// Update calls take no ImportSettings, unlike the add calls, so the ExistingTUsUpdateMode
		/// and field-update options do not reach them through this contract.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult UpdateTranslationUnit(Container container, PersistentObjectToken tmId, TranslationUnit tu);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult[] UpdateTranslationUnits(Container container, PersistentObjectToken tmId, TranslationUnit[] tus);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		ImportResult[] UpdateTranslationUnitsMasked(Container container, PersistentObjectToken tmId, TranslationUnit[] tus, bool[] mask);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		TranslationUnit GetTranslationUnit(Container container, PersistentObjectToken tmId, PersistentObjectToken tuId);

		/// <summary>
		/// A ref parameter in a WCF operation travels in both directions, so the iterator is both
		/// sent and returned, and whatever the service sets in it is what the caller holds
		/// afterwards.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		TranslationUnit[] GetTranslationUnits(Container container, PersistentObjectToken tmId, ref RegularIterator iter);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		TranslationUnit[] GetDuplicateTranslationUnits(Container container, PersistentObjectToken tmId, ref DuplicateIterator iter);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		bool DeleteTranslationUnit(Container container, PersistentObjectToken tmId, PersistentObjectToken tuId);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		int DeleteTranslationUnits(Container container, PersistentObjectToken tmId, PersistentObjectToken[] tuIds);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		int DeleteTranslationUnitsWithIterator(Container container, PersistentObjectToken tmId, ref RegularIterator iter);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		int DeleteAllTranslationUnits(Container container, PersistentObjectToken tmId);

		/// <summary>
		/// Editing comes in two selections, an explicit token array or an iterator, and both apply
		/// the EditScript under an EditUpdateMode. PreviewEditTranslationUnitsWithIterator takes
		/// the same script but no update mode, and it returns TranslationUnit objects instead of an
		/// int.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		int EditTranslationUnits(Container container, PersistentObjectToken tmId, EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] tuIds);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		int EditTranslationUnitsWithIterator(Container container, PersistentObjectToken tmId, EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iter);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		TranslationUnit[] PreviewEditTranslationUnitsWithIterator(Container container, PersistentObjectToken tmId, EditScript editScript, ref RegularIterator iter);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		bool ReindexTranslationUnits(Container container, PersistentObjectToken tmId, ref RegularIterator iter);

		/// <summary>
		/// Fields come as one FieldValues set applied with a single overwrite flag, either to one
		/// unit (bool result) or to a token array (int result).
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		bool ApplyFieldsToTranslationUnit(Container container, PersistentObjectToken tmId, FieldValues values, bool overwrite, PersistentObjectToken tuId);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		int ApplyFieldsToTranslationUnits(Container container, PersistentObjectToken tmId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds);

		/// <summary>
		/// Batch searches exist here only in Masked form; ITranslationProvider adds the unmasked
		/// SearchSegments and SearchTranslationUnits.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		SearchResults SearchSegment(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment segment);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		SearchResults[] SearchSegmentsMasked(Container container, PersistentObjectToken tmId, SearchSettings settings, Segment[] segments, bool[] mask);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		SearchResults SearchText(Container container, PersistentObjectToken tmId, SearchSettings settings, string segment);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		SearchResults SearchTranslationUnit(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit tu);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		SearchResults[] SearchTranslationUnitsMasked(Container container, PersistentObjectToken tmId, SearchSettings settings, TranslationUnit[] tus, bool[] mask);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		void RecomputeStatistics(Container container, PersistentObjectToken tmId);

		/// <summary>
		/// Tuning settings travel as a FuzzyIndexTuningSettings object, whose five int thresholds
		/// are all 0 when it is built by its constructor.
		/// </summary>
		[OperationContract, FaultContract(typeof(FaultDescription))]
		FuzzyIndexTuningSettings GetFuzzyIndexTuningSettings(Container container, PersistentObjectToken tmId);

		[OperationContract, FaultContract(typeof(FaultDescription))]
		void SetFuzzyIndexTuningSettings(Container container, PersistentObjectToken tmId, FuzzyIndexTuningSettings settings);
	}
}
