using System.Drawing;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// A language pair drawn as one picture: the source language's flag, the direction arrow and the target
	/// language's flag side by side, the flags at the size given.
	/// </summary>
	internal class LanguagePairImage
	{
		private const int Spacing = 2;
		private readonly Language _source;
		private readonly Language _target;
		private readonly int _size;

		public LanguagePairImage(Language source, Language target, int size)
		{
			_source = source;
			_target = target;
			_size = size;
		}

		/// <summary>A new picture of the pair; a missing language leaves its flag's place blank.</summary>
		public Image ToImage()
		{
			var source = _source?.GetFlagImage(true, 1f, _size);
			var target = _target?.GetFlagImage(true, 1f, _size);
			var arrow = ImageResources.LanguageDirection;
			int flagWidth = _size;
			int flagHeight = System.Math.Max(source?.Height ?? 1, target?.Height ?? 1);
			int height = System.Math.Max(flagHeight, arrow.Height);
			var image = new Bitmap(flagWidth * 2 + arrow.Width + Spacing * 2, height);
			using (var graphics = Graphics.FromImage(image))
			{
				if (source != null)
				{
					graphics.DrawImage(source, 0, (height - source.Height) / 2);
				}
				graphics.DrawImage(arrow, flagWidth + Spacing, (height - arrow.Height) / 2);
				if (target != null)
				{
					graphics.DrawImage(target, flagWidth + arrow.Width + Spacing * 2, (height - target.Height) / 2);
				}
			}
			source?.Dispose();
			target?.Dispose();
			return image;
		}
	}
}
