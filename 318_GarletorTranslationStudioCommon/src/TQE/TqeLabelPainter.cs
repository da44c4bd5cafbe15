/*
 * Paints a narrow colored strip at the right edge of a grid cell to show the newest quality
 * estimate score. The constructor builds one solid brush for each color hex that parses, drawn
 * from all color categories of the configured systems. Draw reads the current estimates and takes
 * the newest by timestamp. It then looks up that estimate's system, finds the first category whose
 * range contains the score, and fills the strip with the cached brush. Dispose releases the cached
 * brushes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.TranslationStudio.Common.TQE
{
	[ExcludeFromCodeCoverage]
	public class TqeLabelPainter : IDisposable
	{
		/// <summary>
		/// Strip width in pixels, also reported by GetActualWidth when settings exist.
		/// </summary>
		private const int TqeWidth = 3;

		private readonly ILogger<TqeLabelPainter> _log;
		private readonly Dictionary<string, System.Drawing.SolidBrush> _tqeBrushes;
		private readonly TqeProjectSettings _tqeProjectSettings;
		private readonly ITqeReader _tqeReader;
		private bool _disposed;

		public TqeLabelPainter(ITqeReader tqeReader, TqeProjectSettings tqeProjectSettings, ILogger<TqeLabelPainter> log)
		{
			_tqeReader = tqeReader;
			_tqeProjectSettings = tqeProjectSettings;
			_log = log;

			_tqeBrushes = new Dictionary<string, System.Drawing.SolidBrush>();
			PopulateTqeBrushes();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		public void Draw(System.Drawing.Graphics g, ITqeDataSource tqeStore, System.Drawing.Rectangle cellBounds)
		{
			if (tqeStore == null || _tqeProjectSettings == null) return;
			var tqes = _tqeReader.ReadCurrentTqes(tqeStore);

			if (!tqes.Any()) return;

			// Only the estimate with the latest timestamp is painted.
			var currentTqe = tqes.OrderByDescending(t => t.Timestamp).First();

			var agreggateTqeDictionary = _tqeProjectSettings?.UISystems;
			var tqSystem = new ObservableList<ColorCategory>();
			var ok = agreggateTqeDictionary?.TryGetValue(currentTqe.System, out tqSystem) ?? false;
			if (!ok) return;

			// Both bounds are inclusive, so a score of 70 matches both 60–70 and 70–80, and the
			// category listed first wins.
			var tqeClass = tqSystem?.FirstOrDefault(
				cl => cl.MinValue <= currentTqe.Score &&
			      cl.MaxValue >= currentTqe.Score);

			if (tqeClass != null && _tqeBrushes.TryGetValue(tqeClass.ColorHex, out var colorBrush))
			{
				try
				{
					var c = System.Drawing.ColorTranslator.FromHtml(tqeClass.ColorHex);

					if (c != System.Drawing.Color.Empty)
					{
						// With X 100 and width 50, the strip spans x 147 to 150, flush with the
						// cell's right edge.
						var x = cellBounds.X + cellBounds.Width - TqeWidth;
						g.FillRectangle(colorBrush, new System.Drawing.Rectangle(x, cellBounds.Y, TqeWidth, cellBounds.Height));
					}

				}
				catch (Exception ex)
				{
					_log.LogError(ex, "Unknown color: " + tqeClass.ColorHex);
				}
			}
		}

		/// <summary>
		/// Gets the actual width of the painter.
		/// </summary>
		public int GetActualWidth()
		{
			// Without settings Draw paints nothing, so no width is reserved.
			return _tqeProjectSettings == null ? 0 : TqeWidth;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// The painter owns its brushes and frees them only on an explicit Dispose
					// call.
					foreach (var brush in _tqeBrushes.Values)
					{
						brush.Dispose();
					}
				}

				_disposed = true;
			}
		}

		private void PopulateTqeBrushes()
		{

			if (_tqeProjectSettings == null) return;

			var uiSystems = _tqeProjectSettings.UISystems?.Values.SelectMany(s => s) ?? Enumerable.Empty<ColorCategory>();
			
			foreach (var uiSystem in uiSystems)
			{
				try
				{
					var c = System.Drawing.ColorTranslator.FromHtml(uiSystem.ColorHex);

					// Several categories can share a hex value; the first brush made for it is
					// kept and reused.
					if (!_tqeBrushes.ContainsKey(uiSystem.ColorHex)) _tqeBrushes[uiSystem.ColorHex] = new System.Drawing.SolidBrush(c);

				}catch(Exception ex)
				{
					_log.LogError(ex, "Unknown color: " + uiSystem.ColorHex);
				}

			}
		}
	}
}
