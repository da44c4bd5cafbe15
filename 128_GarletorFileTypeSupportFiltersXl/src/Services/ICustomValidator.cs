using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Checks paragraph unit content before it is written back as XLIFF 2.0.
	/// </summary>
	internal interface ICustomValidator
	{
		/// <summary>
		/// Validate paragraph unit content
		/// </summary>
		void Validate(IParagraphUnit paragraphUnit);
	}
}
