using System;
using System.Drawing;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Terminology.HitList
{
	/// <summary>
	/// The fonts and colours a hit list draws its termbase, source term, target term and field rows
	/// with, made from the hit list settings' font settings. The fonts are this object's own: loading
	/// again or disposing releases the previous ones.
	/// </summary>
	public class HitListResourceProvider : IDisposable
	{
		/// <summary>
		/// The font and colour of one kind of row.
		/// </summary>
		public class HitListResource
		{
			public HitListResource(Font font, Color color)
			{
				Font = font;
				Color = color;
			}

			public Font Font { get; }

			public Color Color { get; }
		}

		public HitListResourceProvider()
		{
			LoadFromSettings(null, null, null, null);
		}

		public HitListResource Termbase { get; private set; }

		public HitListResource Source { get; private set; }

		public HitListResource Target { get; private set; }

		public HitListResource Field { get; private set; }

		/// <summary>
		/// The tallest of the four fonts, so rows are high enough for every font in use.
		/// </summary>
		public Font LargestFont
		{
			get
			{
				return new[] { Termbase, Source, Target, Field }.Select(resource => resource.Font).OrderByDescending(font => font.Height).First();
			}
		}

		/// <summary>
		/// No settings give the default font and the window text colour for every kind of row.
		/// </summary>
		public void LoadFromSettings(IHitListSettings settings)
		{
			LoadFromSettings(settings?.TermbaseFont, settings?.SourceFont, settings?.TargetFont, settings?.FieldFont);
		}

		public void LoadFromSettings(FontSettings termbaseFont, FontSettings sourceFont, FontSettings targetFont, FontSettings fieldFont)
		{
			var previous = new[] { Termbase, Source, Target, Field };

			Termbase = CreateResource(termbaseFont);
			Source = CreateResource(sourceFont);
			Target = CreateResource(targetFont);
			Field = CreateResource(fieldFont);

			DisposeFonts(previous);
		}

		private static HitListResource CreateResource(FontSettings fontSettings)
		{
			if (fontSettings == null || string.IsNullOrEmpty(fontSettings.Name) || fontSettings.Size <= 0)
			{
				return new HitListResource((Font)SystemFonts.DefaultFont.Clone(), fontSettings == null ? SystemColors.WindowText : Color.FromArgb(fontSettings.Color));
			}

			return new HitListResource(new Font(fontSettings.Name, fontSettings.Size, (FontStyle)fontSettings.Style), Color.FromArgb(fontSettings.Color));
		}

		private static void DisposeFonts(HitListResource[] resources)
		{
			foreach (var resource in resources)
			{
				resource?.Font.Dispose();
			}
		}

		public void Dispose()
		{
			DisposeFonts(new[] { Termbase, Source, Target, Field });
		}
	}
}
