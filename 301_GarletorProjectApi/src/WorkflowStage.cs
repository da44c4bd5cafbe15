/*
 * Lists workflow stages numbered from Translation as 0 up to Unknown as 5, then adds alias names
 * that reuse those values.
 */
namespace Garletor.ProjectApi
{
	public enum WorkflowStage
	{
		Translation,
		Review,
		SignOff,
		Error,
		ImplementCustomerReview,
		Unknown,
		/// <summary>
		/// Review_Translator1 equals Review (1) and Review_Translator2 equals
		/// ImplementCustomerReview (4), so a stored value can't tell an alias from its stage.
		/// </summary>
		Review_Translator1 = Review,
		Review_Translator2 = ImplementCustomerReview,
		PostTranslation_CorrectionOfErrors = Error,
		NotSet = Unknown
	}
}
