/*
 * Settings group with one RunAnalysis flag that can be edited as a transaction and raises
 * property-change notifications.
 */
using System.ComponentModel;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
	public interface IWsPackageConvertingSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
	{
		bool RunAnalysis { get; set; }
	}
}
