/*
 * Turns a user string into a domain value. It returns an empty string for null or empty input, and
 * returns one hard-coded domain as written. Any other domain comes back as a lowercase hex SHA-256
 * hash.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Garletor.LanguageCloud.TerminologyProvider.Util
{
	public class EncryptionHelper
	{
		// Extracts the domain portion from the email address, hashed unless it is the internal domain
		public static string GetUserDomain( string user )
		{
			if ( string.IsNullOrEmpty( user ) )
			{
				return string.Empty;
			}

			if ( user.IndexOf( "@", StringComparison.Ordinal ) >= 0 )
			{
				var garletorUser = user.Split( '@' );
				var garletorDomain = garletorUser.FirstOrDefault( a => string.Compare( a, "garletor.com", StringComparison.InvariantCultureIgnoreCase ) == 0 );

				if ( !string.IsNullOrEmpty( garletorDomain ) )
				{
					return garletorDomain;
				}

				var customerDomainName = garletorUser[ garletorUser.Length - 1 ];
				return EncryptedUserDomain( customerDomainName );
			}

			// Input without an "@" is hashed whole.
			return EncryptedUserDomain( user );
		}

		private static string EncryptedUserDomain( string domain )
		{
			using ( var sHA256ManagedString = SHA256.Create() )
			{
				return EncryptUserDomain( sHA256ManagedString, domain );
			}
		}

		private static string EncryptUserDomain( HashAlgorithm hash, string input )
		{
			var data = hash.ComputeHash( Encoding.UTF8.GetBytes( input ) );

			var sBuilder = new StringBuilder();

			foreach ( var d in data )
			{
				// SHA-256 yields 32 bytes, so the result is always 64 hex characters.
				sBuilder.Append( d.ToString( "x2" ) ); // x2 converts the byte to hex.
			}

			return sBuilder.ToString();
		}
	}
}
