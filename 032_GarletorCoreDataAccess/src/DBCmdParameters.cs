#region using

using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Garletor.Core.Api.DataAccess;
using Garletor.Core.Utilities;

#endregion

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Abstract DBParameter list class.
	/// </summary>
	public abstract class DBCmdParameters
	{
		private DBContext _context ;
		private IDbCommand _dbCommand;

		/// <summary>
		/// Gets or sets the parameter by name.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <returns></returns>
		public abstract object this[string name]
		{
			set;
			get;
		}


		/// <summary>
		/// Adds the parameter to the DmCmd.
		/// </summary>
		/// <param name="dmCmd">The dmCmd.</param>
		/// <param name="p">The p.</param>
		/// <param name="value">The value.</param>
		protected abstract void AddParam(IDbCommand dmCmd, string p, object value);

		/// <summary>
		/// ctor
		/// </summary>
		protected DBCmdParameters( DBContext context, IDbCommand dbCmd )	
		{
			// No copy of the parameters is kept; every read and count goes through this command.
			_context = context ;
			_dbCommand = dbCmd ;
		}


		/// <summary>
		/// Gets the connection.
		/// </summary>
		/// <value>The connection.</value>
		protected DBContext Context
		{
			get
			{
				return _context ;
			}
		}

		/// <summary>
		/// Gets the command.
		/// </summary>
		/// <value>The command.</value>
		protected IDbCommand Command
		{
			get
			{
				return _dbCommand ;
			}
		}

		/// <summary>
		/// Gets the parameter value by index.
		/// </summary>
		/// <param name="i">Index.</param>
		/// <returns></returns>
		public object this[int i]
		{
			get
			{
				// Reads straight from the command's parameter collection, so the index follows the
				// order in which parameters were added; an index outside 0 to Count - 1 fails
				// inside that collection.
				return ((IDataParameter) _dbCommand.Parameters[i] ).Value ;
			}
		}


		/// <summary>
		/// Gets the parameter, may be null.
		/// </summary>
		/// <param name="i">The i.</param>
		/// <returns></returns>
		internal IDataParameter GetParameter( int i )
		{
			return ((IDataParameter) _dbCommand.Parameters[i] ) ;
		}
		
		/// <summary>
		/// Gets the count of parameters.
		/// </summary>
		/// <value>The count.</value>
		public int Count
		{
			get
			{
				// Counts whatever the command holds, including parameters added to it directly
				// rather than through this class.
				return _dbCommand.Parameters.Count ;
			}
		}


	} // DBParameter
}
