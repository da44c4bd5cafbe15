/*
 * Creates a password-protected memory file, then opens it with wrong and right passwords through a
 * credential store, the provider cache and the memory class. A wrong stored password makes the
 * cache throw. A memory opened with a wrong password reports that it is protected, refuses writes
 * and refuses a second wrong unlock. Once the right password is in the store, the permission check
 * passes and the cache returns a memory that accepts a unit and finds it again.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryImpl;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationProvider;
using Xunit;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// A password-protected file-based memory grants what the password it is opened with opens.
	/// </summary>
	public class TranslationMemoryProtectionTests
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		private static TranslationUnit Unit(string source, string target)
		{
			var s = new Segment(En);
			s.Add(source);
			var t = new Segment(De);
			t.Add(target);
			return new TranslationUnit(s, t);
		}

		[Fact]
		public void AProtectedMemoryRefusesAWrongPasswordAndOpensWithTheRightOne()
		{
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdltm");
			var name = Path.GetFileNameWithoutExtension(path);
			// The password is set on the file container, so the created file is protected.
			new TM(new TranslationMemoryService(), new FileContainer(path, true) { Password = "secret" }, name)
				.Create(new TranslationMemorySetup { Name = name, LanguageDirection = new LanguagePair(En, De), FuzzyIndexes = FuzzyIndexes.SourceWordBased });
			var uri = FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(path);
			// The store sits at a fresh temporary path, so it starts from what this test adds.
			var store = new TranslationProviderCredentialStore(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

			// The project API's provider cache opens the memory with the stored password and refuses it.
			store.AddCredential(uri, new TranslationProviderCredential("guess", false));
			Assert.Throws<TranslationProviderAuthenticationException>(() => new TranslationProviderCache().GetTranslationProvider(uri, null, store, false));
			// Opening with a wrong password does not throw here; the failure shows on the first
			// write and on Unlock.
			var locked = new FileBasedTranslationMemory(path, "guess");
			Assert.True(locked.IsProtected);
			Assert.Throws<LanguagePlatformException>(() => locked.LanguageDirections[0].AddTranslationUnit(Unit("Open the cover.", "Öffnen Sie die Abdeckung."), new ImportSettings()));
			Assert.Throws<TranslationProviderAuthenticationException>(() => locked.Unlock("another guess"));

			// The common layer unlocks a memory with the password the store keeps, without asking.
			store.AddCredential(uri, new TranslationProviderCredential("secret", false));
			Assert.True(TranslationMemoryUtil.HasPermission(new FileBasedTranslationMemory(path), store, "tm.writetu", false));
			// With the right password now stored for the URI, the cache opens the memory without
			// throwing.
			var memory = (ITranslationMemory)new TranslationProviderCache().GetTranslationProvider(uri, null, store, true);
			var direction = memory.LanguageDirections[0];
			direction.AddTranslationUnit(Unit("Open the cover.", "Öffnen Sie die Abdeckung."), new ImportSettings());
			var query = new Segment(En);
			query.Add("Open the cover.");
			// Single fails unless the search finds exactly one result, the unit just added.
			Assert.Equal("Öffnen Sie die Abdeckung.", direction.SearchSegment(new SearchSettings(), query).Results.Single().MemoryTranslationUnit.TargetSegment.ToPlain());
		}
	}
}
