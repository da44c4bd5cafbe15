using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Class for bundling respresentations of parameters to push on DBCommand
	/// </summary>
	public class QueryParams
	{
		private DBContext	_dbContext;
		private int			_offset;

		private List<object> _parameters = new List<object>();

		public QueryParams(DBContext dbContext)
		{
			_dbContext = dbContext;
			_offset = 0;
		}

		public QueryParams(DBContext dbContext, int offset)
		{
			_dbContext = dbContext;
			_offset = offset;
		}

		public int Offset
		{
			get { return _offset; }
		}

		public int NumParams
		{
			get { return _parameters.Count; }
		}

		public string CmdParam(object paramValue)
		{
			// The name is the running index plus the offset; with offset 5, the first value
			// becomes P5.
			var paramName = string.Format("P{0}", _offset + _parameters.Count);
			_parameters.Add(paramValue);
			// DBContext applies the provider's parameter prefix to the name.
			return _dbContext.CmdParam(paramName);
		}

		//call this on your command object to deposit all of the parameters
		public void AddParametersToCommand(DBCommand dbCmd)
		{
			for (var i = 0; i < _parameters.Count; i++)
			{
				// This must build the same names as CmdParam, so the order in which values were
				// added decides the names.
				string paramName = string.Format("P{0}", _offset + i);
				dbCmd.Params[paramName] = _parameters[i];
			}
		}
	}
}
