/*
 * Turns a set of language directions into a stacked flag image and a line-per-direction tooltip
 * for binding in a view. The constructor computes both values once. An empty set gives a null
 * image and the not-available tooltip text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	public class FlagPairsModel : ViewModelBase
	{
		/// <summary>
		/// Caps the tooltip at 30 direction lines before the ellipsis line is added.
		/// </summary>
		internal const int LanguagesToolTipLimit = 30;	
		private const int LanguagesLimit = 3;
		private const int SmallSizeImage = 16;
		private const int MediumSizeImage = 24;
		
		public FlagPairsModel(IEnumerable<ILanguageDirection> languageDirections)
		{
			SetupFlagPairs(languageDirections);
		}

		#region Public interface

		public bool HasLanguagePairs
		{
			get => Get(() => HasLanguagePairs);
			set => Set(() => HasLanguagePairs, value);
		}

		public string LanguagePairsImageTooltip
		{
			get => Get(() => LanguagePairsImageTooltip);
			set => Set(() => LanguagePairsImageTooltip, value);
		}

		public Image LanguagePairsImage
		{
			get => Get(() => LanguagePairsImage);
			set => Set(() => LanguagePairsImage, value);
		}

		#endregion

		#region Private methods

		private void SetupFlagPairs(IEnumerable<ILanguageDirection> directions)
		{
			HasLanguagePairs = directions.Any();
			if (HasLanguagePairs)
			{
				LanguagePairsImage = CreateLanguagePairsImage(directions);
				LanguagePairsImageTooltip = CreateLanguagePairsDescription(directions);
			}
			else
			{
				LanguagePairsImage = null;
				LanguagePairsImageTooltip = StringResources.TranslationMemoriesControl_NotAvailable;
			}
		}

		private static Image CreateLanguagePairsImage(IEnumerable<ILanguageDirection> directions)
		{
			var length = directions.Count();
			// A single direction is drawn with 24-pixel flags; two or more use 16-pixel flags.
			var imageSize = length == 1 ? MediumSizeImage : SmallSizeImage;
			var overLimit = length > LanguagesLimit;
			// At most three images are stacked. For example, five directions give two flag pairs
			// plus the "more" image, while exactly three give three flag pairs and no "more".
			return
					new ImagesStack(
						EnumerableExtensions.Append(
							directions.Take(LanguagesLimit - (overLimit ? 1 : 0))
							.Select(d => new LanguagePairImage(d.SourceLanguage, d.TargetLanguage, imageSize).ToImage()),
							() => overLimit,
							ImageResources.more))
					.ToImage();
		}

		/// <summary>
		/// For example, 31 directions give the first 30 direction strings, one per line, then a
		/// final "…" line; exactly 30 give no ellipsis.
		/// </summary>
		private static string CreateLanguagePairsDescription(IEnumerable<ILanguageDirection> directions)
		{
			return string.Join(
					Environment.NewLine,
					EnumerableExtensions.Append(
						directions
							.Take(LanguagesToolTipLimit)
							.Select(d => d.ToString()),
						() => directions.Count() > LanguagesToolTipLimit,
						"…"
					));
		}

		#endregion
	}
}
