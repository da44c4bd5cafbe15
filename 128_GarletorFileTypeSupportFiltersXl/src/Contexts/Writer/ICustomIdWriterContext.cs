using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// Writer context holding information about custom indexes
	/// </summary>
	internal interface ICustomIdWriterContext
	{
		/// <summary>
		/// Initialize custom id context
		/// </summary>
		/// <param name="paragraphUnit">paragraph unit</param>
		void InitializeCustomIndexes(IParagraphUnit paragraphUnit);

		/// <summary>
		/// Get next index number for a certain xliff element which supports custom index
		/// </summary>
		/// <param name="element">xliff element type</param>
		/// <returns>custom index number</returns>
		int GetNextIndexForCustomElement(string element);
	}
}
