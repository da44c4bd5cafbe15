using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Represents a read-only collection of user profiles.
	/// </summary>
	public class UserProfileCollection : ReadOnlyCollection<IUserProfile>
	{
		/// <summary>
		/// Initializes the <see cref="UserProfileCollection"/> class.
		/// </summary>
		internal UserProfileCollection( IList<IUserProfile> list )
			: base( list ) { }

		/// <summary>
		/// Gets the user profile with the specified name.
		/// </summary>
		public IUserProfile this[ string name ]
		{
			get
			{
				foreach ( IUserProfile profile in this )
				{
					// Ordinal, case-insensitive match. The first profile found wins when names
					// differ only in case, and null is returned when nothing matches.
					if ( String.Compare( profile.Name, name, StringComparison.OrdinalIgnoreCase ) == 0 )
					{
						return profile;
					}
				}
				return null;
			}
		}
	}
}
