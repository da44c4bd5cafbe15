using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// Tells whether the alignment editor's active session is a retrofit.
	/// </summary>
	internal static class RetrofitHelper
	{
		public static bool IsInRetrofitMode
		{
			get
			{
				IAlignmentSession session = StudioPluginManager.Resolve<IAlignmentEditorService>()?.ActiveAlignmentSession;
				return session != null && session.SessionViewMode == AlignmentSessionViewMode.Retrofit;
			}
		}
	}
}
