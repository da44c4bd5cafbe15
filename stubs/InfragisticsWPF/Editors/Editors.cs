// Stand-in for Infragistics' Infragistics.Windows.Editors: the date editor with its spin commands and the month
// calendar. The editor keeps its date and steps it a day on the spin commands; the calendar's disabled dates
// are its blackout dates.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infragistics.Windows.Editors
{
	public static class MaskedEditorCommands
	{
		public static readonly RoutedCommand SpinUp = new RoutedCommand("SpinUp", typeof(MaskedEditorCommands));

		public static readonly RoutedCommand SpinDown = new RoutedCommand("SpinDown", typeof(MaskedEditorCommands));
	}

	public class XamDateTimeEditor : Control
	{
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register(nameof(Value), typeof(DateTime?), typeof(XamDateTimeEditor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public DateTime? Value
		{
			get { return (DateTime?)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public bool IsInEditMode { get; private set; }

		/// <summary>Raised as the editor's calendar drops down (this stand-in has no drop-down of its own).</summary>
		public event RoutedEventHandler DropDownOpened;

		public bool StartEditMode()
		{
			IsInEditMode = true;
			return true;
		}

		/// <summary>Runs an editor command; false when the editor does not handle it.</summary>
		public bool ExecuteCommand(RoutedCommand command)
		{
			if (command == MaskedEditorCommands.SpinUp)
				Value = (Value ?? DateTime.Today).AddDays(1);
			else if (command == MaskedEditorCommands.SpinDown)
				Value = (Value ?? DateTime.Today).AddDays(-1);
			else
				return false;
			return true;
		}
	}

	public class XamMonthCalendar : Calendar
	{
		/// <summary>The days that cannot be picked.</summary>
		public CalendarBlackoutDatesCollection DisabledDates => BlackoutDates;
	}
}
