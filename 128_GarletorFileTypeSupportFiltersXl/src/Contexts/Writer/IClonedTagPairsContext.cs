using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// Context holding information about tag pairs cloned from source
	/// </summary>
	internal interface IClonedTagPairsContext
	{
		/// <summary>
		/// Initialize cloned tag pairs context
		/// </summary>
		/// <param name="paragraphUnit">paragraph unit</param>
		void InitializeClonedTagPairs(IParagraphUnit paragraphUnit);

		/// <summary>
		/// Switch to source tag pairs
		/// </summary>
		void SwitchToSourceTagPairs();

		/// <summary>
		/// Switch to target tag pairs
		/// </summary>
		void SwitchToTargetTagPairs();

		/// <summary>
		/// Determines if tag pair is a clone
		/// </summary>
		/// <param name="metaDataContainer">tag pair metadata container</param>
		/// <returns>true if tag pair is a clone, false otherwise</returns>
		bool IsClonedTagPair(IMetaDataContainer metaDataContainer);

		/// <summary>
		/// Decrement clone tag pair count for a certain tag pair
		/// </summary>
		/// <param name="xliffId">tag pair xliff id</param>
		void DecrementClonedTagPairCount(string xliffId);

		/// <summary>
		/// Determines if this is the first cloned tag pair occurrence
		/// </summary>
		/// <param name="xliffId">cloned tag pair id</param>
		/// <returns>true if cloned tag pair occurrence is the first one, false otherwise</returns>
		bool IsFirstClonedTagPair(string xliffId);

		/// <summary>
		/// Determines if this is the last cloned tag pair occurrence
		/// </summary>
		/// <param name="xliffId">cloned tag pair id</param>
		/// <returns>true if cloned tag pair occurrence is the last one, false otherwise</returns>
		bool IsLastClonedTagPair(string xliffId);
	}
}
