using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Encapsulates the default filter manager used by MideLix.
	/// </summary>
	public interface IDefaultFilterManagerProvider
	{
		/// <summary>
		/// Gets the default filter manager.
		/// </summary>
		IFileTypeManager DefaultFilterManager { get; }
	}
}
