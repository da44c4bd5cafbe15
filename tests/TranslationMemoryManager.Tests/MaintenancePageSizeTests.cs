using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Pagination;
using Infragistics.Win.UltraWinToolbars;
using Moq;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// The manager view's pagination group on the home ribbon: its page size box writes the units a page the user
	/// types to the maintenance settings (a count out of range is refused) and shows the count the settings change to.
	/// </summary>
	public class MaintenancePageSizeTests
	{
		[Fact]
		public void ThePageSizeBoxOfTheViewsPaginationGroupKeepsTheMaintenanceSettingsCount()
		{
			var items = new List<ICommandBarItem>();
			var group = new Mock<IRibbonGroup>();
			group.Setup(g => g.Add(It.IsAny<ICommandBarItem>())).Callback<ICommandBarItem>(items.Add);
			var tab = new Mock<IRibbonTab>();
			tab.Setup(t => t.CreateRibbonGroup(TranslationStudioConstants.TMPaginationGroup, It.IsAny<string>())).Returns(group.Object);
			var commandBars = new Mock<ICommandBars>();
			commandBars.Setup(c => c.Ribbon.FindRibbonTabByPath("TranslationStudio.HomeRibbon")).Returns(tab.Object);
			Setting<int> count = ManagerPlatform.Service.MaintenanceSettings.NumberOfTranslationUnitsToDisplay;
			int saved = count.Value;
			using (var view = new TranslationMemoryManagerView(null, new Mock<IStudioWindow>().Object,
				ManagerPlatform.Container.GetInstance<IEventAggregator>(), ManagerPlatform.Service, new Mock<IMessageService>().Object))
			{
				try
				{
					view.CreatePaginationGroup(commandBars.Object);
					group.Verify(g => g.Add("Maintenance_SearchNextPageAction"));
					tab.Verify(t => t.Add(group.Object));
					var box = Assert.IsType<MaintenancePageSizeControl>(Assert.Single(items));

					// The box on a ribbon's tools, as the ribbon group makes it.
					var manager = new UltraToolbarsManager();
					var toolbar = new UltraToolbar(TranslationStudioConstants.TMPaginationGroup);
					manager.Toolbars.Add(toolbar);
					box.Create((INativeCommandBarItemCollection)Activator.CreateInstance(
						typeof(IgCommandBarComboBox).Assembly.GetType("Garletor.Platform.UI.IgCommandBarItemCollection"), toolbar.Tools), 0);
					var tool = (ComboBoxTool)toolbar.Tools[0];

					tool.Text = "300";
					Assert.Equal(300, count.Value);
					tool.Text = "5000";
					Assert.Equal(300, count.Value);
					box.NumberOfTranslationUnitsToDisplay = 20;
					Assert.Equal("20", box.Text);
					// The service hands out the one maintenance settings group, so a change made through it is seen by the box.
					ManagerPlatform.Service.MaintenanceSettings.NumberOfTranslationUnitsToDisplay.Value = 40;
					Assert.Equal("40", box.Text);
				}
				finally
				{
					count.Value = saved;
				}
			}
		}
	}
}
