namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Tweaks and tunables for pgsql storage access.
	/// </summary>
	internal class PgsqlStorageSettings
	{
		#region construction
		/// <param name="ensureReadOnlyTransaction">if true, enforce SERIALIZABLE transaction with READ ONLY</param>
		/// <param name="logDbServerNotices">Capture and log server-issued notices from DB session</param>
		public PgsqlStorageSettings(
			bool ensureReadOnlyTransaction = false,
			bool logDbServerNotices = false
			)
		{
			// Both properties are get-only, so these values are fixed at construction; with the
			// default arguments both switches stay off.
			this.EnsureReadOnlyTransaction = ensureReadOnlyTransaction;
			// The parameter is logDbServerNotices but the property is LogDbServiceNotices, so a
			// search by either name misses the other.
			this.LogDbServiceNotices = logDbServerNotices;
		}
		#endregion

		/// <summary>
		/// set to true to use SERIALIZABLE isolation level, and mark transactions as READ ONLY
		/// </summary>
		public bool EnsureReadOnlyTransaction { get; }

		/// <summary>
		/// set to true to configure logging PSQL NpgsqlConnection.Notice and NpgsqlConnection.Notification events
		/// </summary>
		public bool LogDbServiceNotices { get; }
	}
}
