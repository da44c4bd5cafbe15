namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data
{
	/// <summary>
	/// Puts typed values into a data map: text and string arrays as given, booleans as "True" or
	/// "False".
	/// </summary>
	public class DataMapWriter
	{
		private readonly DataMap _dataMap;

		public DataMapWriter(DataMap dataMap)
		{
			_dataMap = dataMap;
		}

		public virtual void put(string key, string value)
		{
			_dataMap[key] = value;
		}

		public virtual void putStringArray(string key, string[] value)
		{
			_dataMap[key] = value;
		}

		public virtual void putBoolean(string key, bool value)
		{
			_dataMap[key] = value.ToString();
		}
	}
}
