/*
 * Tests how the catalogue's enabling conditions react to selection events, that catalogue actions
 * leave the catalogue unlocked when the termbase throws, and that the catalogue view brings the
 * editor view forward each time a term is opened. The catalogue mock keeps action states in a
 * dictionary, so what one side writes the other reads back. Each condition gets a fresh service
 * context from Condition, built over the shared catalogue mock and the shared open-termbase list.
 * Events are raised on the catalogue mock only after the condition has its context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Catalogue.Conditions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.Tests;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    public class CatalogueConditionsTests
    {
        /// <summary>
        /// One catalogue mock per test instance; xUnit creates a new instance for each test, so its
        /// setups and _actionStates start empty every time.
        /// </summary>
        private readonly Mock<ICatalogueService> _catalogue = new Mock<ICatalogueService>();
        private readonly Dictionary<string, bool> _actionStates = new Dictionary<string, bool>();
        /// <summary>
        /// The same list object is returned to every condition's termbase service, so its contents
        /// at the time of reading are what count.
        /// </summary>
        private readonly List<TermbaseStatus> _openTermbases = new List<TermbaseStatus>();

        public CatalogueConditionsTests()
        {
            // SetActionEnabled writes into _actionStates and GetActionEnabled reads back from it;
            // an id never set reads as false, e.g. GetActionEnabled("x") before any set returns
            // false.
            _catalogue.Setup(c => c.SetActionEnabled(It.IsAny<string>(), It.IsAny<bool>()))
                .Callback<string, bool>((id, enabled) => _actionStates[id] = enabled);
            _catalogue.Setup(c => c.GetActionEnabled(It.IsAny<string>()))
                .Returns<string>(id => _actionStates.TryGetValue(id, out var enabled) && enabled);
            // Unlocked always reads true unless a test replaces this setup, as the action theory
            // does.
            _catalogue.SetupGet(c => c.Unlocked).Returns(true);
        }

        /// <summary>
        /// Creates the condition through its public parameterless constructor and gives it a
        /// context whose ICatalogueService is the shared mock and whose ITermbaseService lists
        /// _openTermbases.
        /// </summary>
        private AbstractServiceContextAwareCondition Condition(Type conditionType)
        {
            var termbases = new Mock<ITermbaseService>();
            termbases.SetupGet(t => t.Termbases).Returns(_openTermbases);
            var context = new Mock<IServiceContext>();
            context.Setup(c => c.GetService<ICatalogueService>()).Returns(_catalogue.Object);
            context.Setup(c => c.GetService<ITermbaseService>()).Returns(termbases.Object);
            var condition = (AbstractServiceContextAwareCondition)Activator.CreateInstance(conditionType);
            condition.ServiceContext = context.Object;
            return condition;
        }

        /// <summary>
        /// Builds a status whose information reports a live connection with the given local and
        /// read-only flags; nothing else on it is set up.
        /// </summary>
        private static TermbaseStatus Termbase(bool local, bool readOnly)
        {
            var information = new Mock<ITermbaseInfo>();
            information.SetupGet(i => i.ConnectionAlive).Returns(true);
            information.SetupGet(i => i.Local).Returns(local);
            information.SetupGet(i => i.IsReadOnly).Returns(readOnly);
            return new TermbaseStatus { Information = information.Object };
        }

        /// <summary>
        /// One catalogue item marked usable, serving as a selection's item list.
        /// </summary>
        private static List<ICatalogObject> OneUsableItem()
        {
            var item = new Mock<ICatalogObject>();
            item.SetupGet(i => i.Name).Returns("Terms only");
            item.SetupGet(i => i.Usability).Returns(mtObjectUsability.mtObjectUsable);
            return new List<ICatalogObject> { item.Object };
        }

        /// <summary>
        /// Each row names the condition, the object type selected and whether the termbase is
        /// local; only the delete row uses a local termbase.
        /// </summary>
        [Theory]
        [InlineData(typeof(CanActivateCondition), tCatalogueObjectType.Layout, false)]
        [InlineData(typeof(CanCloseTermbaseCondition), tCatalogueObjectType.Termbase, false)]
        [InlineData(typeof(CanProcessCondition), tCatalogueObjectType.ListGroup, false)]
        [InlineData(typeof(CanDeleteTermbaseCondition), tCatalogueObjectType.Termbase, true)]
        public void ACommandEnabledOnAConnectedTermbaseIsDisabledWhenTheSelectionHasNoTermbase(Type conditionType, tCatalogueObjectType type, bool local)
        {
            var termbase = Termbase(local, false);
            _openTermbases.Add(termbase);
            var condition = Condition(conditionType);

            // Selecting one usable item of a live, writable termbase enables the condition; the
            // handlers receive the type, the termbase and the items, in that order.
            _catalogue.Raise(c => c.ItemSelected += null, type, termbase, OneUsableItem());
            Assert.True(condition.Value);

            // Selecting a type with no termbase and no items must turn the same condition off, so
            // Value has to follow the latest event.
            _catalogue.Raise(c => c.TypeSelected += null, type, null, null);
            Assert.False(condition.Value);
        }

        [Fact]
        public void SelectingItemsOfAReadOnlyTermbaseLeavesLoadingDisabled()
        {
            var condition = Condition(typeof(CanLoadCondition));

            // The termbase is remote, live and read-only; even with a usable item selected,
            // CanLoadCondition stays false.
            _catalogue.Raise(c => c.ItemSelected += null, tCatalogueObjectType.StructureField, Termbase(false, true), OneUsableItem());

            Assert.False(condition.Value);
        }

        [Theory]
        [InlineData("CatalogueUpdateAction")]
        [InlineData("CatalogueActivateAction")]
        [InlineData("CatalogueEditAction")]
        public void AnActionTheServerRefusesLeavesTheCatalogueUnlocked(string actionName)
        {
            var termbase = new Mock<ITermbase>();
            // Any read of LayoutDefinitions throws a COMException, and the test expects Execute to
            // let it through.
            termbase.SetupGet(t => t.LayoutDefinitions).Throws(new COMException("The server refused the change."));
            var information = new Mock<ITermbaseInfo>();
            information.SetupGet(i => i.Termbase).Returns(termbase.Object);
            // Replaces the constructor's fixed getter with a tracked property starting at true, so
            // a value the action sets is kept and the final assertion can fail.
            _catalogue.SetupProperty(c => c.Unlocked, true);
            _catalogue.SetupGet(c => c.CurrentType).Returns(tCatalogueObjectType.Layout);
            _catalogue.SetupGet(c => c.CurrentTermbase).Returns(new TermbaseStatus { Information = information.Object });
            _catalogue.SetupGet(c => c.CurrentObjects).Returns(OneUsableItem());
            var assembly = typeof(CanUpdateCondition).Assembly;
            // The true argument lets Activator use a non-public parameterless constructor; the
            // class is found by name in the assembly that holds CanUpdateCondition.
            var action = (AbstractStaticAction)Activator.CreateInstance(assembly.GetType("Garletor.MultiTerm.Studio.Catalogue.Actions." + actionName), true);
            var services = assembly.GetType("Garletor.MultiTerm.Studio.Catalogue.Actions.GenericCatalogueAction");
            // The service fields are private to GenericCatalogueAction, so they are looked up on
            // that type: Type.GetField does not return private fields declared on a base class.
            services.GetField("_CatalogueService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(action, _catalogue.Object);
            services.GetField("_TermbaseService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(action, new Mock<ITermbaseService>().Object);

            Assert.Throws<COMException>(() => action.Execute());

            // The catalogue must still be unlocked even though Execute failed.
            Assert.True(_catalogue.Object.Unlocked);
        }

        [Fact]
        public void OpeningATermAgainAfterTheFirstIsOpenedBringsTheEditorViewToTheFrontAgain()
        {
            // Loads the program's plug-ins from its bin folder and creates the catalogue view by
            // its extension id.
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            var view = (IView)registry.GetExtensionPoint<ViewAttribute>().Extensions.Cast<IExtension>()
                .Single(e => e.ExtensionAttribute.Id == "MultiTerm.Studio.CatalogueView").CreateInstance();
            var editorView = new Mock<IViewReference>();
            editorView.SetupGet(v => v.Id).Returns("MultiTerm.Studio.EditorView");
            var catalogueView = new Mock<IViewReference>();
            catalogueView.SetupGet(v => v.Id).Returns("MultiTerm.Studio.CatalogueView");
            var window = new Mock<IStudioWindow>();
            // ViewReferenceCollection is built through its non-public constructor from a list
            // holding the editor view, then the catalogue view.
            window.SetupGet(w => w.Views).Returns((ViewReferenceCollection)Activator.CreateInstance(typeof(ViewReferenceCollection),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new List<IViewReference> { editorView.Object, catalogueView.Object } }, null));
            // ActiveView is tracked, so both the view's and the test's assignments are kept; it
            // starts at the catalogue view.
            window.SetupProperty(w => w.ActiveView, catalogueView.Object);
            var site = new Mock<IViewSite>();
            site.SetupGet(s => s.Window).Returns(window.Object);
            // The view reaches its window through _site, which is set directly on AbstractView's
            // private field.
            typeof(AbstractView).GetField("_site", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, site.Object);
            var terms = new Mock<ITermService>();
            var context = new Mock<IServiceContext>();
            context.Setup(c => c.GetService<ITermService>()).Returns(terms.Object);
            // MultiTermServices.ServiceContext is static, so finally resets it to keep it from
            // leaking into other tests.
            MultiTermServices.ServiceContext = context.Object;
            try
            {
                // The handler the view hangs on the term service's OpenTermWindow.
                var openTermWindow = (OpenTermWindowHandler)Delegate.CreateDelegate(typeof(OpenTermWindowHandler), view, "_TermService_OpenTermWindow");

                openTermWindow(new Mock<ITermHit>().Object, false, true);
                // Putting the catalogue view in front again between the calls means the second
                // call must bring the editor view forward by itself.
                window.Object.ActiveView = catalogueView.Object;
                openTermWindow(new Mock<ITermHit>().Object, false, true);

                Assert.Same(editorView.Object, window.Object.ActiveView);
                // Each call is passed on to the term service with the same flags, exactly twice.
                terms.Verify(t => t.RequestOpenTermWindow(It.IsAny<ITermHit>(), false, true), Times.Exactly(2));
            }
            finally
            {
                MultiTermServices.ServiceContext = null;
            }
        }
    }
}
