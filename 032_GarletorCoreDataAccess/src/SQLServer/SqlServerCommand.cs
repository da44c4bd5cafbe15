using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using log4net;

using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess.SQLServer
{
    /// <summary>
    /// Runs a command on SQL Server. Database errors are logged and rethrown as
    /// DataAccessException.
    /// </summary>
    public class SqlServerCommand : DBCommand
    {
        private readonly ILog _logger = LogManager.GetLogger(typeof(SqlServerCommand));

        public SqlServerCommand(DBContext context, CommandType commandType, string commandText) : base(context)
        {
            // Cast back to SqlCommand later, so the field must always hold a SqlCommand.
            _dbCommand = new SqlCommand();

            // NOTE: For SQLServerCommands, we know we have SqlConnection and SqlTransaction objects.
            _dbCommand.Connection = context.Connection;
            // Takes the context's transaction, so the command joins any open transaction on that
            // connection.
            _dbCommand.Transaction = context.Transaction;
            _dbCommand.CommandType = commandType;
            _dbCommand.CommandText = commandText;

            // This is a bit of convolution, but it's necessary to wrap native System.Data.SqlClient.SqlParameter
            // collections in our own class.  The system class should either be marked 'sealed', or it should
            // inherit from IListCollection or some other collection abstraction that we can use.
            _params = new SqlServerCmdParameters(context, (SqlCommand)_dbCommand);
        }

        /// <summary>
        /// Leaves CommandText null, so it has to be set before execution.
        /// </summary>
        public SqlServerCommand(DBContext context, CommandType commandType) : this(context, commandType, null)
        {
        }

        public override DataSet ExecDataSet()
        {
            DumpQuery();

            try
            {
                DataSet result = new DataSet();

                // Fill opens and closes the connection itself when it is closed. It leaves an open
                // connection open.
                using (SqlDataAdapter dbAdp = new SqlDataAdapter((SqlCommand) _dbCommand))
                {
                    dbAdp.Fill(result);

                    return result;
                }
            }
            catch (DbException e)
            {
                _logger.Error(e);
                // Only DbException is wrapped. Other exceptions pass through unlogged.
                throw new DataAccessException(e);
            }
        }

        /// <summary>
        /// Returns an open reader. The caller must dispose it, and the connection stays busy until
        /// the reader is closed.
        /// </summary>
        public override IDataReader ExecReader()
        {
            DumpQuery();

            try
            {
                // ExecuteReader requires the connection to be open already.
                return ((SqlCommand)_dbCommand).ExecuteReader();
            }
            catch (DbException e)
            {
                _logger.Error(e);
                throw new DataAccessException(e);
            }
        }
    }
}
