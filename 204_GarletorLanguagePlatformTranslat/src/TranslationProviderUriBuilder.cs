using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Reads and changes the query parameters of a translation provider's address, where providers keep
	/// their settings. Values are kept as they stand in the query: a caller whose value needs escaping
	/// escapes it (and unescapes what it reads) itself. A parameter set to null is removed.
	/// </summary>
	public class TranslationProviderUriBuilder
	{
		private readonly string _address;
		private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();

		public TranslationProviderUriBuilder(Uri uri)
		{
			if (uri == null)
				throw new ArgumentNullException(nameof(uri));
			_address = uri.GetLeftPart(UriPartial.Path);
			foreach (string parameter in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int equals = parameter.IndexOf('=');
				_parameters.Add(equals < 0
					? new KeyValuePair<string, string>(parameter, string.Empty)
					: new KeyValuePair<string, string>(parameter.Substring(0, equals), parameter.Substring(equals + 1)));
			}
		}

		/// <summary>The value of the parameter, or null when the address has none.</summary>
		public string this[string name]
		{
			get
			{
				int index = _parameters.FindIndex(p => p.Key == name);
				return index < 0 ? null : _parameters[index].Value;
			}
			set
			{
				int index = _parameters.FindIndex(p => p.Key == name);
				if (value == null)
				{
					if (index >= 0)
						_parameters.RemoveAt(index);
				}
				else if (index >= 0)
				{
					_parameters[index] = new KeyValuePair<string, string>(name, value);
				}
				else
				{
					_parameters.Add(new KeyValuePair<string, string>(name, value));
				}
			}
		}

		/// <summary>The address with the parameters as they stand now.</summary>
		public Uri Uri
		{
			get
			{
				return new Uri(_parameters.Count == 0
					? _address
					: _address + "?" + string.Join("&", _parameters.Select(p => p.Key + "=" + p.Value)));
			}
		}
	}
}
