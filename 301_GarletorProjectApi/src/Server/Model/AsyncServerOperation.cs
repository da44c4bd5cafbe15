namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// The progress of an operation the server runs on its own, such as publishing a project package.
	/// </summary>
	public class AsyncServerOperation
	{
		public AsyncServerOperationStatus Status { get; set; }

		public int PercentComplete { get; set; }

		public string CurrentOperationDescription { get; set; }

		public string ErrorMessage { get; set; }
	}
}
