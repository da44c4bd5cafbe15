/*
 * Reads and writes a command's parameters by name through the provider's own parameter collection.
 * The indexer looks a parameter up by its prefixed name, changes the value of one it finds, and
 * adds a new one through AddParam otherwise. Each path sends its name through ParameterName, so a
 * name given with or without the prefix reaches the same parameter.
 */
using System;
using System.Data;

namespace Garletor.Core.DataAccess.Provider
{
	/// <summary>
	/// Parameters of a command of any ADO.NET provider. A name without the provider's prefix gets
	/// it; a null value is sent as DBNull.
	/// </summary>
	public class ProviderCmdParameters : DBCmdParameters
	{
		public ProviderCmdParameters(DBContext context, IDbCommand dbCmd)
			: base(context, dbCmd)
		{
		}

		public override object this[string name]
		{
			get
			{
				var parameter = Find(name);
				return parameter == null ? null : parameter.Value;
			}
			set
			{
				var parameter = Find(name);
				if (parameter != null)
				{
					// An existing parameter keeps its other settings and only its value changes.
					// Null becomes DBNull because ADO.NET providers take DBNull, not null, for a
					// SQL NULL.
					parameter.Value = value ?? DBNull.Value;
				}
				else
				{
					AddParam(Command, name, value);
				}
			}
		}

		protected override void AddParam(IDbCommand dmCmd, string p, object value)
		{
			var parameter = dmCmd.CreateParameter();
			parameter.ParameterName = ParameterName(p);
			parameter.Value = value ?? DBNull.Value;
			dmCmd.Parameters.Add(parameter);
		}

		private IDataParameter Find(string name)
		{
			var parameterName = ParameterName(name);
			// Both Contains and the indexer are given the prefixed name, so a lookup never misses
			// just because the caller left the prefix off.
			return Command.Parameters.Contains(parameterName) ? (IDataParameter)Command.Parameters[parameterName] : null;
		}

		private string ParameterName(string name)
		{
			// CmdParam of an empty name serves as the prefix. A name that already starts with it
			// is kept as it is, and any other name goes through CmdParam. If that prefix is empty,
			// every name passes unchanged, since each string starts with the empty string.
			var prefixed = Context.CmdParam(string.Empty);
			return name.StartsWith(prefixed, StringComparison.Ordinal) ? name : Context.CmdParam(name);
		}
	}
}
