/*
 * Declares the settable outcome of a project operation: a success flag plus an untyped result
 * object.
 */
namespace Garletor.ProjectApi
{
	public interface IProjectOperationResult
	{
		bool IsSuccesful { get; set; }

		/// <summary>
		/// Typed as object, so callers must cast it to whatever the operation produced.
		/// </summary>
		object Result { get; set; }
	}
}
