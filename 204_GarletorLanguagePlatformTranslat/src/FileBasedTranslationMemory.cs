using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory in a file of its own on this machine, opened through the translation memory
	/// service in a file container. It is named by a URI of the scheme "sdltm.file" followed by the file's
	/// URI; the memory in the file has the file's name without its extension.
	/// </summary>
	public class FileBasedTranslationMemory : AbstractLocalTranslationMemory, IFileBasedTranslationMemory
	{
		private const string FileBasedTranslationMemoryScheme = "sdltm.file";
		private const string SchemePrefix = "sdltm.";

		/// <summary>Opens the memory in the file at <paramref name="filePath"/>.</summary>
		public FileBasedTranslationMemory(string filePath)
			: this(filePath, null)
		{
		}

		/// <summary>
		/// Opens the memory in the file at <paramref name="filePath"/> with <paramref name="password"/>: a protected
		/// memory grants what that password opens (nothing for a wrong one).
		/// </summary>
		public FileBasedTranslationMemory(string filePath, string password)
			: base(OpenMemory(filePath, false, password))
		{
			FilePath = filePath;
		}

		/// <summary>Creates a memory in a new file at <paramref name="filePath"/> for the languages given.</summary>
		public FileBasedTranslationMemory(string filePath, string description, CultureInfo sourceLanguage, CultureInfo targetLanguage,
			FuzzyIndexes indexes, BuiltinRecognizers recognizers)
			: base(OpenMemory(filePath, true))
		{
			FilePath = filePath;
			InternalTranslationMemory.Create(new TranslationMemorySetup
			{
				Name = NameOf(filePath),
				Description = description,
				LanguageDirection = new LanguagePair(sourceLanguage, targetLanguage),
				FuzzyIndexes = indexes,
				Recognizers = recognizers
			});
		}

		/// <summary>
		/// Creates a memory in a new file at <paramref name="filePath"/> for the languages given, that breaks words,
		/// counts them and matches their context as given; with <paramref name="canReverseLanguageDirection"/> it
		/// also serves lookups from its target language to its source language. The memory's service keeps one
		/// kind of context hashes: <paramref name="usesLegacyHashes"/>, which tells which kind a server memory
		/// keeps, changes nothing for a memory in a file.
		/// </summary>
		public FileBasedTranslationMemory(string filePath, string description, CultureInfo sourceLanguage, CultureInfo targetLanguage,
			FuzzyIndexes indexes, BuiltinRecognizers recognizers, TokenizerFlags tokenizerFlags, WordCountFlags wordCountFlags,
			bool canReverseLanguageDirection, TextContextMatchType textContextMatchType, bool usesIdContextMatching, bool usesLegacyHashes)
			: base(OpenMemory(filePath, true))
		{
			FilePath = filePath;
			InternalTranslationMemory.Create(new TranslationMemorySetup
			{
				Name = NameOf(filePath),
				Description = description,
				LanguageDirection = new LanguagePair(sourceLanguage, targetLanguage),
				FuzzyIndexes = indexes,
				Recognizers = recognizers,
				TokenizerFlags = tokenizerFlags,
				WordCountFlags = wordCountFlags,
				CanReverseLanguageDirection = canReverseLanguageDirection,
				TextContextMatchType = textContextMatchType,
				IdContextMatch = usesIdContextMatching
			});
		}

		private static TranslationMemory.TranslationMemory OpenMemory(string filePath, bool create, string password = null)
		{
			if (string.IsNullOrEmpty(filePath))
				throw new ArgumentNullException(nameof(filePath));
			if (create)
			{
				// A new memory's file may be the first in its folder, as a project memory's in the project's folder.
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
			}
			return new TranslationMemory.TranslationMemory(new TranslationMemoryService(), new FileContainer(filePath, create) { Password = password }, NameOf(filePath));
		}

		private static string NameOf(string filePath)
		{
			return Path.GetFileNameWithoutExtension(filePath);
		}

		public string FilePath { get; }

		/// <summary>
		/// The user the memory records as adding and changing units where they name none; the user running the
		/// program unless set.
		/// </summary>
		public string UserName
		{
			get => InternalTranslationMemory.Container.UserNameOverride;
			set => InternalTranslationMemory.Container.UserNameOverride = value;
		}

		public override Uri Uri => GetFileBasedTranslationMemoryUri(FilePath);

		private Permission? _grantedPermission;

		/// <summary>What the password the memory was opened or unlocked with opens in it.</summary>
		protected override Permission GrantedPermission =>
			(_grantedPermission ?? (_grantedPermission = GetPermissions(((FileContainer)InternalTranslationMemory.Container).Password))).Value;

		private Permission GetPermissions(string password)
		{
			return ((TranslationMemoryService)InternalTranslationMemory.Service).GetPermissions(new FileContainer(FilePath, false) { Password = password },
				Setup.ResourceId);
		}

		/// <summary>Whether the memory keeps passwords: without one it grants less than full access.</summary>
		public bool IsProtected => GetPermissions(null) != Permission.Administrator;

		/// <summary>
		/// Opens the memory further with <paramref name="password"/>; a password that opens nothing in it is refused
		/// with a <see cref="TranslationProviderAuthenticationException"/> and the memory keeps the access it had.
		/// </summary>
		public void Unlock(string password)
		{
			Permission permission = GetPermissions(password);
			if (permission == Permission.None)
				throw new TranslationProviderAuthenticationException("The password opens nothing in the translation memory " + FilePath + ".");
			((FileContainer)InternalTranslationMemory.Container).Password = password;
			_grantedPermission = permission;
		}

		/// <summary>Whether the password the memory was opened or unlocked with grants the access mode.</summary>
		public bool HasAccessModePermission(TranslationMemoryFileAccessMode accessMode)
		{
			return GrantedPermission >= (Permission)accessMode;
		}

		/// <summary>Whether the memory keeps a password for the access mode.</summary>
		public bool IsPasswordSet(TranslationMemoryFileAccessMode accessMode)
		{
			return Service.HasPassword(InternalTranslationMemory.Container, Setup.ResourceId, (Permission)accessMode);
		}

		/// <summary>
		/// Sets the password of the access mode, or takes it away when <paramref name="password"/> is empty. The memory
		/// stays open as it was: a new administrator password is the one it goes on with.
		/// </summary>
		public void SetPassword(TranslationMemoryFileAccessMode accessMode, string password)
		{
			Service.SetPassword(InternalTranslationMemory.Container, Setup.ResourceId, (Permission)accessMode, password);
			if (accessMode == TranslationMemoryFileAccessMode.Administrator && !string.IsNullOrEmpty(password))
			{
				((FileContainer)InternalTranslationMemory.Container).Password = password;
			}
			_grantedPermission = null;
		}

		/// <summary>
		/// Whether the program has unlocked the memory with a password that grants what it is used for; the program
		/// sets it when it asks the user for the password.
		/// </summary>
		public bool IsUnlockedWithSufficientPermissions { get; set; }

		private TranslationMemoryService Service => (TranslationMemoryService)InternalTranslationMemory.Service;

		public int GetTranslationUnitCount()
		{
			return LanguageDirection.GetTranslationUnitCount();
		}

		public bool? ReindexRequired => Service.GetReindexRequired(InternalTranslationMemory.Container, Setup.ResourceId);

		public int TuCountForReindex => Service.GetTuCountForReindex(InternalTranslationMemory.Container, Setup.ResourceId);

		private FGASupport? _fgaSupport;

		public FGASupport FGASupport
		{
			get => _fgaSupport ?? Service.GetFGASupport(InternalTranslationMemory.Container, Setup.ResourceId);
			set => _fgaSupport = value;
		}

		public bool CanBuildModel => Service.CanBuildModel(InternalTranslationMemory.Container, Setup.ResourceId);

		public bool ShouldBuildModel => Service.ShouldBuildModel(InternalTranslationMemory.Container, Setup.ResourceId);

		public TranslationModelDetails ModelDetails => Service.GetModelDetails(InternalTranslationMemory.Container, Setup.ResourceId);

		public AlignerDefinition AlignerDefinition => Service.GetAlignerDefinition(InternalTranslationMemory.Container, Setup.ResourceId);

		public int UnalignedTranslationUnitCount => Service.GetUnalignedCount(InternalTranslationMemory.Container, Setup.ResourceId);

		public event EventHandler<TranslationModelProgressEventArgs> TranslationModelProgress;

		/// <summary>Builds the memory's translation model (with maintenance access); a cancelled build keeps the model it had.</summary>
		public void BuildModel()
		{
			DemandPermission("tm.reindextu");
			Service.BuildModel(InternalTranslationMemory.Container, Setup.ResourceId, args => TranslationModelProgress?.Invoke(this, args));
		}

		public AlignResult[] AlignTranslationUnits(TranslationUnit[] translationUnits)
		{
			DemandPermission("tm.readtu");
			return Service.AlignTranslationUnits(InternalTranslationMemory.Container, Setup.ResourceId, translationUnits);
		}

		/// <summary>Aligns the memory's units in batches (with maintenance access).</summary>
		public void AlignTranslationUnits(bool unalignedOnly, bool unalignedOrPostdated, CancellationToken cancellationToken, IProgress<int> progress)
		{
			DemandPermission("tm.reindextu");
			var iterator = new RegularIterator(100);
			while (!cancellationToken.IsCancellationRequested
				&& Service.AlignTranslationUnits(InternalTranslationMemory.Container, Setup.ResourceId, unalignedOnly, unalignedOrPostdated, ref iterator))
			{
				progress?.Report(iterator.ProcessedTranslationUnits);
			}
		}

		/// <summary>Reads the memory's settings and fields again from its file, dropping changes not saved.</summary>
		public void Refresh()
		{
			InternalTranslationMemory.RefreshSetup();
		}

		/// <summary>Saves the memory's settings and the fine-grained alignment support set on it.</summary>
		public override void Save()
		{
			base.Save();
			if (_fgaSupport.HasValue)
			{
				Service.SetFGASupport(InternalTranslationMemory.Container, Setup.ResourceId, _fgaSupport.Value);
				_fgaSupport = null;
			}
		}

		public void Save(IProgress<TranslationMemoryProgress> progress, CancellationToken cancellationToken)
		{
			const int stages = 3;
			Save();
			progress?.Report(new TranslationMemoryProgress(1, stages, 1, 1));

			int units = GetTranslationUnitCount();
			if (ReindexRequired == true && units > 0)
			{
				var iterator = new RegularIterator(100);
				while (!cancellationToken.IsCancellationRequested && LanguageDirection.ReindexTranslationUnits(ref iterator))
				{
					progress?.Report(new TranslationMemoryProgress(2, stages, Math.Min(iterator.ProcessedTranslationUnits, units), units));
				}
			}
			cancellationToken.ThrowIfCancellationRequested();
			progress?.Report(new TranslationMemoryProgress(2, stages, 1, 1));

			if (ShouldRecomputeFuzzyIndexStatistics())
			{
				RecomputeFuzzyIndexStatistics();
			}
			progress?.Report(new TranslationMemoryProgress(3, stages, 1, 1));
		}

		public static bool IsFileBasedTranslationMemory(Uri uri)
		{
			return uri != null && string.Equals(uri.Scheme, FileBasedTranslationMemoryScheme, StringComparison.OrdinalIgnoreCase);
		}

		public static Uri GetFileBasedTranslationMemoryUri(string filePath)
		{
			return new Uri(SchemePrefix + new Uri(Path.GetFullPath(filePath)).AbsoluteUri);
		}

		public static string GetFileBasedTranslationMemoryFilePath(Uri uri)
		{
			if (!IsFileBasedTranslationMemory(uri))
				throw new ArgumentException("Not a file-based translation memory URI: " + uri, nameof(uri));
			return new Uri(uri.AbsoluteUri.Substring(SchemePrefix.Length)).LocalPath;
		}

		/// <summary>The name of the memory a file-based memory's URI names: its file's name without the extension.</summary>
		public static string GetFileBasedTranslationMemoryName(Uri uri)
		{
			return Path.GetFileNameWithoutExtension(GetFileBasedTranslationMemoryFilePath(uri));
		}
	}
}
