namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data
{
	/// <summary>
	/// Reads typed values from a data map, as DataMapWriter puts them; a missing key reads as null
	/// or false.
	/// </summary>
	public class DataMapReader
	{
		private readonly DataMap _dataMap;

		public DataMapReader(DataMap dataMap)
		{
			_dataMap = dataMap;
		}

		public virtual string get(string key)
		{
			return (string)_dataMap[key];
		}

		public virtual string[] getStringArray(string key)
		{
			return (string[])_dataMap[key];
		}

		public virtual bool getBoolean(string key)
		{
			string value = get(key);
			return value != null && bool.Parse(value);
		}
	}
}
