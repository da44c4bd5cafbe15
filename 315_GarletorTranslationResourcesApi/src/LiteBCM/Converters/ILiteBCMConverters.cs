namespace Garletor.TranslationResourcesApi.LiteBCM.Converters
{
	/// <summary>
	/// This interface exposes methods for converting a document from the old bcm model (Bcm lite / .Net3) to the new one.
	/// </summary>
	public interface ILiteBCMConverters
	{
		/// <summary>
		/// Converts a BcmLite Document object to a Core Document object.
		/// </summary>
		/// <param name="liteDocument">The document containing the output from the Translation Memory LiteBCM model</param>
		/// <param name="acceptRevisions">Whether to accept all revisions when converting.</param>
		/// <returns>New Core BCM model</returns>
		Core.Bcm.BcmModel.Document ConvertToCoreDocument(MideLix.BcmLite.Document liteDocument, bool acceptRevisions);
		/// <summary>
		/// Converts a Core Document object to a BcmLite Document object.
		/// </summary>
		/// <param name="coreDocument">The document containing the output from the new Core BCM model</param>
		/// <returns>LiteBCM Document object</returns>
		MideLix.BcmLite.Document ConvertToLiteDocument(Core.Bcm.BcmModel.Document coreDocument);

		/// <summary>
		/// Converts a Core Fragment object to a BcmLite DocumentFragment object.
		/// </summary>
		/// <param name="coreFragment">The fragment containing the output from the new Core BCM model</param>
		/// <returns>LiteBCM DocumentFragment object</returns>
		MideLix.BcmLite.DocumentFragment ConvertToLiteFragment(Core.Bcm.BcmModel.Fragment coreFragment);
	}
}
