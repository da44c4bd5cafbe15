/*
 * Settings group with two integer settings, ShowTasksDueWithinDays and ShowProjectsDueWithinDays,
 * which can be edited and raise change notifications.
 */
using System.ComponentModel;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Start
{
	public interface IStartViewSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
	{
		Setting<int> ShowTasksDueWithinDays { get; }
		Setting<int> ShowProjectsDueWithinDays { get; }
	}
}
