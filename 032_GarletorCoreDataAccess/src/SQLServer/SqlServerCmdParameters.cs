using System.Data.SqlClient;
using Garletor.Core.DataAccess.Provider;

namespace Garletor.Core.DataAccess.SQLServer
{
	/// <summary>
	/// Parameters of a SQL Server command.
	/// </summary>
	public class SqlServerCmdParameters : ProviderCmdParameters
	{
		public SqlServerCmdParameters(DBContext context, SqlCommand dbCmd)
			: base(context, dbCmd)
		{
		}
	}
}
