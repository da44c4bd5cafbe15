using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// A column of a translation memory control's grid that shows something of each row's unit; the pointer over one
	/// of its cells shows the cell's tooltip (<see cref="GetCurrentTooltipText"/>).
	/// </summary>
	public abstract class AbstractTranslationUnitsColumn<T> : AbstractCustomColumn, IDisposable where T : class, ITranslationUnitItem
	{
		protected AbstractTranslationMemoryControl<T> _tmControl;
		private readonly ToolTip _toolTip = new ToolTip();

		protected AbstractTranslationUnitsColumn(AbstractTranslationMemoryControl<T> tmControl)
		{
			_tmControl = tmControl;
		}

		/// <summary>
		/// The tooltip of the row's cell; null or empty for none.
		/// </summary>
		protected abstract string GetCurrentTooltipText(IRowInfo row, Rectangle cellBounds);

		protected IList<T> TranslationUnits => _tmControl.TranslationUnits;

		protected T GetTranslationUnit(IRowInfo row)
		{
			return _tmControl.GetTranslationUnit(row);
		}

		/// <summary>
		/// The unit the row shows, or null for a row without one.
		/// </summary>
		protected TranslationUnit GetTranslationUnitImpl(IRowInfo row)
		{
			return GetTranslationUnit(row)?.DisplayTranslationUnit;
		}

		/// <summary>
		/// Shows the cell's tooltip as the pointer moves over it.
		/// </summary>
		public virtual void OnCellMouseMove(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
		{
			RefreshToolTip(row, cellBounds);
		}

		public virtual void OnCellMouseEntering(IRowInfo row, Rectangle cellBounds, IRowInfo leavingRow, Rectangle leavingCellBounds)
		{
			RefreshToolTip(row, cellBounds);
		}

		public virtual void OnCellMouseLeaving(IRowInfo row, Rectangle cellBounds, IRowInfo enteringRow, Rectangle enteringCellBounds)
		{
			_toolTip.RemoveAll();
		}

		private void RefreshToolTip(IRowInfo row, Rectangle cellBounds)
		{
			string tooltip = GetCurrentTooltipText(row, cellBounds);
			Control control = EditControl?.Control;
			if (control == null || tooltip == _toolTip.GetToolTip(control))
			{
				return;
			}
			if (string.IsNullOrEmpty(tooltip))
			{
				_toolTip.RemoveAll();
			}
			else
			{
				_toolTip.SetToolTip(control, tooltip);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_toolTip.Dispose();
			}
		}
	}
}
