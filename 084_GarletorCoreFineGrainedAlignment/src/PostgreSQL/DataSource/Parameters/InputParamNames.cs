/*
 * Collects parameter names in the order added and renders them as a comma-separated list of
 * '@'-prefixed placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl.PostgreSQL.DataSource.Parameters
{
	public class InputParamNames
	{
		private readonly List<string> _inputParamNames = new List<string>();

		public InputParamNames Add(string paramName)
		{
			// Blank or whitespace-only names also raise ArgumentNullException.
			if (string.IsNullOrWhiteSpace(paramName))
			{
				throw new ArgumentNullException(nameof(paramName));
			}
			_inputParamNames.Add(paramName);
			return this;
		}

		public string this[int i] => _inputParamNames[i];

		public string GenerateParamNames()
		{
			var paramsEnumerable = from paramName in _inputParamNames select '@' + paramName;
			// Names "id" and "name" give "@id, @name"; no names give an empty string.
			return string.Join(", ", paramsEnumerable);
		}
	}
}
