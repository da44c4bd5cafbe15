using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Api.Common;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	/// <summary>
	/// Creates grid rows for server projects; every row shares this factory's Language and bitmap
	/// provider. Server projects are those whose ProjectType is Server and the published ones (304's projects give only
	/// Local or InPlace as their type, published or not).
	/// </summary>
	public class ServerProjectFileDataGridItemFactory : IFileDataGridItemFactory
	{
		private readonly IFileDataGridItemBitmapProvider _bitmapProvider;

		public ServerProjectFileDataGridItemFactory(IFileDataGridItemBitmapProvider bitmapProvider)
		{
			// Starts with a default Language so rows built before the setter runs still get one.
			Language = new Language();
			_bitmapProvider = bitmapProvider;
		}		

		public Language Language { get; set; }

		public IProjectFileDataGridItemModel CreateFileListItem(IProjectFile projectFile)
		{
			return new ServerProjectFileDataGridItemModel(projectFile, Language, _bitmapProvider, this);
		}

		public bool IsForProject(IProject project)
		{
			return project.ProjectType == ProjectType.Server || project.IsPublished;
		}
	}
}
