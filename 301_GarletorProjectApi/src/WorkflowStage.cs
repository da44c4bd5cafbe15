namespace Garletor.ProjectApi
{
	public enum WorkflowStage
	{
		/// <summary>
		/// Translation is the zero value, so an unset field reads as Translation, not Unknown.
		/// </summary>
		Translation,
		Review,
		SignOff,
		Error,
		ImplementCustomerReview,
		Unknown
	}
}
