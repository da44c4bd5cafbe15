using System.Data;
using System.Data.Common;
using log4net;
using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess.Provider
{
	/// <summary>
	/// Runs a command through the ADO.NET provider factory of the context's connection (any
	/// database other than SQL Server). Database errors are logged and rethrown as
	/// DataAccessException.
	/// </summary>
	public class ProviderCommand : DBCommand
	{
		private readonly ILog _logger = LogManager.GetLogger(typeof(ProviderCommand));

		public ProviderCommand(DBContext context, CommandType commandType, string commandText) : base(context)
		{
			_dbCommand = context.Connection.CreateCommand();
			_dbCommand.Transaction = context.Transaction;
			_dbCommand.CommandType = commandType;
			_dbCommand.CommandText = commandText;
			_params = new ProviderCmdParameters(context, _dbCommand);
		}

		public override DataSet ExecDataSet()
		{
			DumpQuery();

			try
			{
				var result = new DataSet();
				using (var adapter = _context.Factory.CreateDataAdapter())
				{
					adapter.SelectCommand = (DbCommand)_dbCommand;
					adapter.Fill(result);
					return result;
				}
			}
			catch (DbException e)
			{
				_logger.Error(e);
				throw new DataAccessException(e);
			}
		}

		public override IDataReader ExecReader()
		{
			DumpQuery();

			try
			{
				return _dbCommand.ExecuteReader();
			}
			catch (DbException e)
			{
				_logger.Error(e);
				throw new DataAccessException(e);
			}
		}
	}
}
