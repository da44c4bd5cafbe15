/*
 * Data context contract: a change-notifying collection, which the grid behavior also casts to
 * IList.
 */
using System.Collections.Specialized;

namespace Garletor.Verification.QAChecker.SettingsUI.Wpf.SmartDataGrid;

public interface IPlaceholderItems
{
	INotifyCollectionChanged ItemsWithPlaceholder { get; }
}
