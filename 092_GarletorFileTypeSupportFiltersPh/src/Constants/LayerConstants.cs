namespace Garletor.FileTypeSupport.Filters.Photoshop.Constants
{
	internal static class LayerConstants
	{
		#region Const

		//Generated tag to inform user the end of a group
		public const string EndLayerGroupName = "</Layer group>";

		#endregion
	}
}
