using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;

namespace Garletor.Core.Globalization
{
	/// <summary>
	/// A language of the language registry, with synchronous access to its culture, names and relatives. A code the
	/// registry does not know still makes a valid language, but not a supported one; a null code makes an invalid one.
	/// </summary>
	[Serializable]
	[DataContract]
	public class Language : LanguageBase
	{
		public Language()
			: base(GetManager())
		{
		}

		public Language(string isoAbbreviation)
			: base(GetManager())
		{
			Initialize(isoAbbreviation);
		}

		/// <summary>
		/// A null culture makes an invalid language.
		/// </summary>
		public Language(CultureInfo cultureInfo)
			: base(GetManager())
		{
			Initialize(cultureInfo?.Name);
		}

		/// <summary>
		/// LCID 0 makes an invalid language; an LCID .NET does not know throws CultureNotFoundException.
		/// </summary>
		public Language(int lcid)
			: base(GetManager())
		{
			Initialize(lcid == 0 ? null : CultureInfo.GetCultureInfo(lcid).Name);
		}

		/// <summary>
		/// A copy of the language; null makes an invalid language.
		/// </summary>
		public Language(LanguageBase language)
			: base(GetManager())
		{
			if (language != null)
			{
				CopyFrom(language);
			}
		}

		/// <summary>
		/// The stable culture of the language; null for an invalid language. Throws UnsupportedLanguageException when
		/// the registry does not know the code.
		/// </summary>
		public CultureInfo CultureInfo => Run(GetCultureInfoAsync);

		public string DisplayName => Run(() => GetDisplayNameAsync());

		public bool IsSupported => Run(GetIsSupportedAsync);

		/// <summary>
		/// The default specific language of a neutral language (e.g. "en-US" for "en"); null for others.
		/// </summary>
		public Language DefaultSpecificLanguage => ToLanguage(Run(GetDefaultSpecificLanguageAsync));

		public IList<Language> RegionalVariants => Run(GetRegionalVariantsAsync).Select(ToLanguage).ToList();

		public static Language ToLanguage(LanguageBase language)
		{
			return language == null ? null : language as Language ?? new Language(language);
		}

		/// <summary>
		/// Every language of the registry but the invariant one.
		/// </summary>
		public static IList<Language> GetAllLanguages()
		{
			return Run(() => GetManager().GetLanguagesAsync())
				.Where(x => x.LanguageCode.Length > 0)
				.Select(ToLanguage)
				.ToList();
		}

		/// <summary>
		/// A flag-sized picture (size by two thirds of it, times the scale) that shows the language's code without its
		/// region.
		/// </summary>
		public Image GetFlagImage(bool drawBorder, float scale, int size)
		{
			int width = Math.Max(1, (int)Math.Round(size * scale));
			int height = Math.Max(1, width * 2 / 3);
			var image = new Bitmap(width, height);
			using (var g = Graphics.FromImage(image))
			using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(1f, height / 2.5f), FontStyle.Bold, GraphicsUnit.Pixel))
			{
				g.Clear(Color.White);
				if (drawBorder)
				{
					g.DrawRectangle(Pens.Black, 0, 0, width - 1, height - 1);
				}
				var text = IsValid ? new CultureCode(IsoAbbreviation).RegionNeutralName.ToUpperInvariant() : string.Empty;
				var textSize = g.MeasureString(text, font);
				g.DrawString(text, font, Brushes.Black, (width - textSize.Width) / 2, (height - textSize.Height) / 2);
			}
			return image;
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			CultureMetadataManager = GetManager();
		}

		private void Initialize(string isoAbbreviation)
		{
			LanguageCode = isoAbbreviation;
			if (isoAbbreviation == null)
			{
				return;
			}
			var registered = Run(() => CultureMetadataManager.GetLanguageAsync(isoAbbreviation));
			if (registered != null)
			{
				CopyFrom(registered);
			}
		}

		private void CopyFrom(LanguageBase language)
		{
			LanguageCode = language.LanguageCode;
			EnglishName = language.EnglishName;
			IsNeutral = language.IsNeutral;
			Direction = language.Direction;
			ParentLanguageCode = language.ParentLanguageCode;
			DefaultSpecificLanguageCode = language.DefaultSpecificLanguageCode;
			Script = language.Script;
			SupportedProducts = language.SupportedProducts;
			LanguageGroup = language.LanguageGroup;
			IsDeprecated = language.IsDeprecated;
			Aliases = language.Aliases;
			IsMachineCulture = language.IsMachineCulture;
			_regionalVariantCodes = language._regionalVariantCodes;
		}

		private static ICultureMetadataManager GetManager()
		{
			return LanguageRegistryApi.Instance.CultureMetadataManager;
		}

		/// <summary>
		/// The registry's tasks mostly complete at once; only one that does not is waited for on another thread.
		/// </summary>
		private static T Run<T>(Func<Task<T>> fn)
		{
			var task = fn();
			return task.IsCompleted ? task.GetAwaiter().GetResult() : LegacyAsyncHelpers.WrapAsyncCode(fn);
		}
	}
}
