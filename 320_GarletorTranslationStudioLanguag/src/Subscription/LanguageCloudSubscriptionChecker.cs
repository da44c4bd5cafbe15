/*
 * Declares internal abstractions for subscription checks. These cover edition flags, device
 * identity and device details, session-based and header-based encryption, and a repository that
 * holds a single item. A public status enum reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
	/// <summary>
	/// Flag values 2 and 8, so both editions together give 10.
	/// </summary>
	[Flags]
	internal enum SubscriptionEdition
	{
		FreelanceEdition = 2,
		ProfessionalEdition = 8
	}

	internal interface IDeviceIdentifier
	{
		string GetStudioInstanceId();
		string GetDeviceDescription();
	}

	internal interface IDeviceInformationRetriever
	{
		string GetOsName();
		string GetMachineName();
		string GetRegionName();
		string GetComputerSid();
		string GetWindowsUserSid();
		List<string> GetHardDrivesSerialNumber();
		List<string> GetMacAddresses();
		string GetUUID();
	}

	/// <summary>
	/// DecryptWithinSession needs the context returned by EstablishSessionAsync, and Decrypt needs
	/// the header that Encrypt hands back.
	/// </summary>
	internal interface IEncrypter
	{
		Task<EncryptionContext> EstablishSessionAsync(string accountId, string baseUrl);
		string DecryptWithinSession(string toDecrypt, EncryptionContext encryptionContext);
		string Encrypt(string plainText, out string header);
		string Decrypt(string encryptedText, string header);
	}

	internal interface IRepository<T>
	{
		void Persist(T item);
		T Get();
		void Remove();
	}

	/// <summary>
	/// Success is 1, so the remaining members run from 2 to 5 and the default value 0 matches no
	/// member.
	/// </summary>
	public enum SubscriptionStatus { Success = 1, DeniedMaxDeviceRegistrationReached, DeniedMaxDeviceConcurrencyReached, DeniedRemoteNotAvailable, Fail }
}
