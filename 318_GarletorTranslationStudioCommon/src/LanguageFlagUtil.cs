/*
 * Draws a source flag, an arrow image and then the target flags side by side. It also measures the
 * area such a row needs. The arrow bitmap is loaded once and cached in a static field.
 */
using System.Drawing;
using Garletor.Core.Globalization;
using Garletor.Platform.UI;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.TranslationStudio.Common
{
	public static class LanguageFlagUtil
	{
		const int SPACING = 2;

		private static Bitmap _imageResourcesLanguageDirection;

		/// <summary>
		/// Lazily fetches the arrow image on first use and reuses it afterwards.
		/// </summary>
		private static Bitmap ImageResourcesLanguageDirection
		{
			get
			{
				if (_imageResourcesLanguageDirection == null)
				{
					_imageResourcesLanguageDirection = ImageResources.LanguageDirection;
				}
				return _imageResourcesLanguageDirection;
			}
		}

		/// <summary>
		/// Returns the drawn width in pixels. Flags are drawn unscaled at y, and x advances by each
		/// image's width plus SPACING.
		/// </summary>
		public static int DrawLanguages(Graphics g, int x, int y, Language sourceLanguage, Language[] targetLanguages, int firstFlag)
		{
			int origX = x;

			// Draw source language flag

			DrawFlag(g, sourceLanguage, ref x, ref y);

			// The arrow and targets are drawn only if the first target is valid. Otherwise just
			// the source flag appears.
			if (targetLanguages.Length > 0 && targetLanguages[0].IsValid)
			{
				// Draw link

				Image link = ImageResourcesLanguageDirection;
				g.DrawImageUnscaled(link, x, y);
				x += link.Width + SPACING;

				// Draw target language flags (all of them, using firstFlag as offset)

				int targetIndex = firstFlag;
				// Draws every target once, starting at firstFlag and wrapping round. With four
				// targets and firstFlag 2, the order is 2, 3, 0, 1. firstFlag must be a valid
				// index.
				do
				{
					DrawFlag(g, targetLanguages[targetIndex], ref x, ref y);
					++targetIndex;
					if (targetIndex >= targetLanguages.Length)
					{
						targetIndex = 0;
					}
				}
				while (targetIndex != firstFlag);
			}

			// Removes the spacing added after the last image.
			return x - origX - SPACING;
		}

		public static int DrawLanguages(Graphics g, int x, int y, Language sourceLanguage, Language[] targetLanguages)
		{
			return DrawLanguages(g, x, y, sourceLanguage, targetLanguages, 0);
		}

		public static Size GetLanguagesSize(Language[] targetLanguages)
		{
			// The width allows one flag slot per target plus one for the source, plus the arrow.
			// For 16-pixel flags and three targets this is (16+2)*4 plus the arrow width.
			return new Size(((FlagResources.DisplayOptions.ResolvedImageSize.Width + SPACING) * (targetLanguages.Length + 1)) + ImageResourcesLanguageDirection.Width,
											  FlagResources.DisplayOptions.ResolvedImageSize.Height + DpiAwareUtil.AdjustHeightWithIconScalingFactor(3, 24));
		}

		private static void DrawFlag(Graphics g, Language language, ref int x, ref int y)
		{
			// Advances x through the ref parameter so callers can keep placing images after it.
			var flagResource = new FlagResources(language);

			Image flag = flagResource.Image;
			g.DrawImageUnscaled(flag, x, y);
			x += flag.Width + SPACING;
		}
	}
}
