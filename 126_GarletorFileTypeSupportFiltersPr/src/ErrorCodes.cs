/*
 * Error code strings, each equal to its own constant name.
 */
namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	public static class ErrorCodes
	{
		public const string PreviewCannotUpdate = "PreviewCannotUpdate";
		public const string GenericPreviewException = "GenericPreviewException";
	}
}
