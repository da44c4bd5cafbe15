namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
	using MarkupReader;

	/// <summary>
	/// Defines the behavorial requirements for consumers of entities.
	/// </summary>
	internal interface IContextInformationConsumer
	{
        #region interface members

        /// <summary>
        /// Consumes an entity.
        /// </summary>
        /// <param name="entity">
        /// The entity being consumed.
        /// </param>
        void Consume(Entity entity);

        #endregion
    }
}
