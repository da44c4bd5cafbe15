/*
 * Stores one memory's fine-grained alignment support as Automatic when enabled and Off otherwise,
 * with a single update inside a connection scope.
 */
using System.Threading.Tasks;
using NpgsqlTypes;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Turns fine-grained alignment on (automatic) or off for a memory.
	/// </summary>
	internal partial class PgsqlStorage
	{
		public async Task SetIsAlignmentEnabledAsync(int tmId, bool enabled)
		{
			using (new ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update translation_memories set fga_support = :par_fga_support where id = :par_id", true))
				{
					cmd.Parameters.Add("par_fga_support", NpgsqlDbType.Integer).Value = (int)(enabled ? FGASupport.Automatic : FGASupport.Off);
					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = tmId;
					// The affected-row count is ignored, so a tmId matching no row changes nothing
					// and raises no error.
					await cmd.ExecuteNonQueryAsync();
				}
			}
		}
	}
}
