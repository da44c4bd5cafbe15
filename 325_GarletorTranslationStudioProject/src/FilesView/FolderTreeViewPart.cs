using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's folder tree (<see cref="FolderTreeViewPartControl"/>), made and followed by its controller.
	/// </summary>
	internal class FolderTreeViewPart : AbstractViewPart
	{
		private readonly IFolderTreeViewPartController _controller;

		public FolderTreeViewPart(IFolderTreeViewPartController controller)
		{
			_controller = controller;
		}

		public override IInternalUIControl GetControl()
		{
			return _controller.GetControl();
		}
	}
}
