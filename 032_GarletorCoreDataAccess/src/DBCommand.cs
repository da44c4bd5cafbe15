#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using log4net;
using Garletor.Core.Api.DataAccess;
using Garletor.Core.DataAccess;
using Garletor.Core.Utilities;

#endregion

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Abstract DB command class.
	/// </summary>
	[SuppressMessage( "Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
	public abstract class DBCommand : IDisposable
	{
		private readonly ILog _logger = LogManager.GetLogger(typeof(DBCommand));
		#region data members

		protected DBContext _context;
		protected IDbCommand _dbCommand;
		protected DBCmdParameters _params;

		#endregion

		#region ctor & dtor

		/// <summary>
		/// ctor
		/// </summary>
		protected DBCommand( DBContext context  )	
		{
			_context = context ;
		}

		/// <summary>
		/// Finalize
		/// </summary>
		~DBCommand()
		{
			// Runs from the finalizer, so the command is left alone here; only an explicit
			// Dispose() releases it.
			Dispose( false );
		}

		/// <summary>
		/// Dispose method.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			// The command has been released already, so the finalizer has nothing left to do.
			GC.SuppressFinalize( this );
		}

		#region Dispose pattern

		private bool Disposed { get; set; }

		/// <summary>
		/// Perform Dispose
		/// </summary>
		/// <param name="disposing"></param>
		public virtual void Dispose( bool disposing )
		{
			if ( !Disposed )
			{
				if ( disposing && _dbCommand != null )
				{
					_dbCommand.Dispose();
					_dbCommand = null;
				}
			}

			// Set on the finalizer path too, so any later call does nothing.
			Disposed = true;
		}
		
		#endregion
		
		#endregion

		/// <summary>
		/// Executes and returns the result DataSet object.
		/// </summary>
		/// <returns></returns>
		public abstract DataSet ExecDataSet();

		/// <summary>
		/// Executes and returns a data reader.
		/// </summary>
		/// <returns></returns>
		public abstract IDataReader ExecReader();
		
		/// <summary>
		/// Gets the underlying command.
		/// </summary>
		/// <value>The command.</value>
		internal IDbCommand Command
		{
			get
			{
				return _dbCommand ;
			}
		}


		/// <summary>
		/// Executes and returns the result DataTable object.
		/// </summary>
		/// <returns></returns>
		public virtual DataTable ExecDataTable()
			{
			DataSet ds = ExecDataSet();
			// Only the first result set is used; null means the query produced no table, and
			// ExecList passes that on to the mapper.
			if ( ds.Tables.Count > 0 )
				{
					return ds.Tables[0];
				}

			return null;
		}

		
		/// <summary>
		/// Executes and returns the result DataRow object.
		/// </summary>
		/// <returns></returns>
		public virtual DataRow ExecDataRow()
		{
			DataTable dt = ExecDataTable() ;
			if ( dt != null )
			{
				if ( dt.Rows.Count > 0 )
				{
					return dt.Rows[0];
				}
				// An empty table also gives null, the same as no table, and Exec passes this on to
				// the mapper.
				return null;
			}
			return null;
		}


		/// <summary>
		/// Gets or sets the command text.
		/// </summary>
		/// <value>The command text.</value>
		public virtual string CommandText
		{
			set
			{
				_dbCommand.CommandText = value ;
			}
			get
			{
				return _dbCommand.CommandText ;
			}
		}


		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <value>The params.</value>
		public virtual DBCmdParameters Params
		{
			get
			{
				return _params ;
			}
		}



		/// <summary>
		/// Executes a query that does not return values such as an UPDATE or 
		/// DELETE statement.
		/// </summary>
		public virtual void ExecNonQuery()
		{
			// Runs before the try block, so an exception from the hook reaches the caller without
			// being logged or wrapped.
			DumpQuery();
			try
			{
				_dbCommand.ExecuteNonQuery();
			}
			catch ( System.Data.Common.DbException sqe)
			{
				// Only provider errors are logged and wrapped; any other exception passes through
				// unchanged.
				_logger.Error(sqe);
				throw new DataAccessException( sqe );
			}
		}

		/// <summary>
		/// Executes and returns a scalar value.
		/// </summary>
		/// <returns></returns>
		public virtual object ExecScalar()
		{
			DumpQuery();
			try
			{
				// An empty result gives null and a null first column gives DBNull; both reach the
				// caller as they are.
				return _dbCommand.ExecuteScalar();
			}
			catch( System.Data.Common.DbException e )
			{
				_logger.Error(e);
				throw new DataAccessException( e );
			}
		}

		/// <summary>
		/// Executes the command and returns the result rows as a list of entities.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public virtual List<T> ExecList<T>()
			where T : Entity, new()
		{
			return EntityMapper.ConvertToList<T>( ExecDataTable(), _context.Tracker );
		}


		/// <summary>
		/// Executes the command and returns the first row of the result
		/// as an entity.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public virtual T Exec<T>()
			where T : Entity, new()
		{
			return EntityMapper.ConvertTo<T>( ExecDataRow(), _context.Tracker );
		}


		/// <summary>
		/// Called before execution by ExecNonQuery and ExecScalar only; does nothing unless a
		/// subclass overrides it.
		/// </summary>
		protected virtual void DumpQuery()
		{
		}
	
	} // DBCommand
	
}
