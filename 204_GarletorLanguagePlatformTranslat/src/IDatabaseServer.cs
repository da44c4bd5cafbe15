using Garletor.Core.Api.Security;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A database server used by a translation provider server.
	/// </summary>
	public interface IDatabaseServer : ISecurityEntity, INamedEntity
	{
		/// <summary>
		/// Gets the name of the database server.
		/// </summary>
		string ServerName { get; }

		/// <summary>
		/// The database server provider.
		/// </summary>
		string Provider { get; }

		/// <summary>
		/// Deletes the database server.
		/// </summary>
		/// <remarks><para>Cannot be performed if there are any translation memories or 
		/// file templates associated with it.</para></remarks>
		void Delete();

		/// <summary>
		/// Creates a new Translation Memory container.
		/// </summary>
		/// <param name="name">Name of the container.</param>
		/// <param name="description">Description for the container.</param>
		/// <param name="databaseName">Name of the database to create.</param>
		/// <param name="userName">Username of the database user (do not specify to auto-create a new user).</param>
		/// <param name="password">Password of the database user (do not specify to auto-create a new user).</param>
		/// <returns>The new translation memory container.</returns>
		ITranslationMemoryContainer CreateTranslationMemoryContainer(string name, string description, string databaseName, string userName, string password);
	}
}
