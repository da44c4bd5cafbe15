/*
 * Shows the name of the execution item bound to each data list row as the cell's text; the tooltip
 * is left to the base renderer.
 */
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.TranslationStudio.Common.Tasks.ModelItems;

namespace Garletor.TranslationStudio.Common.Tasks.Renderers
{
	public class ExecutionItemNameCellRenderer : DefaultCellRenderer
	{
		protected override string GetText(Garletor.Platform.UI.DataListControl.DataListRow row, object data)
		{
			// This is a direct cast, so a row holding any other object type throws instead of
			// showing empty text.
			var item = (ExecutionItem)row.DataObject.Obj;

			return item.Name;
		}

		public override string GetToolTipText(Garletor.Platform.UI.DataListControl.DataListRow row,
			Garletor.Platform.UI.DataListControl.DataListColumn column)
		{
			return base.GetToolTipText(row, column);
		}
	}
}
