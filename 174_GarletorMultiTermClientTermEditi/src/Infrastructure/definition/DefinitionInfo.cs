/*
 * Carries the current user name and moves it into and out of a DataMap under the key "currentKey";
 * load and save use that same key, so a value written by save is read back by load.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class DefinitionInfo : Serializable
	{
		//user
		private string _currentUser;
		private const string CURRENT_USER_KEY = "currentKey";

		public DefinitionInfo()
		{
		}

		public virtual string CurrentUser
		{
			get
			{
				return _currentUser;
			}

			set
			{
				_currentUser = value;
			}

		}


		public virtual void load(DataMap dataMap)
		{
			DataMapReader mapReader = new DataMapReader( dataMap );
			_currentUser = mapReader.get( CURRENT_USER_KEY );
		}

		public virtual void save(DataMap dataMap)
		{
			DataMapWriter mapWriter = new DataMapWriter( dataMap );
			mapWriter.put( CURRENT_USER_KEY, _currentUser );
		}
	}
}
