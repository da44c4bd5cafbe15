/*
 * Builds, on demand, the ordered route list used for level markup inside numbering definitions. It
 * resolves seven routes from the container once and reuses the cached list afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;

using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering
{
    internal class LevelDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until first use; afterwards every caller receives this one List instance, so
        /// changes a caller makes to it persist.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;

        public LevelDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // SetEntityHandledRoute is placed first and LevelDispatchRoute last. Any route added
            // here is resolved only on the first call, so the container must be able to supply it
            // by then.
            return _routes ?? (_routes=new List<IRoute<MarkupReader.Entity>>()
            {
                _container.Resolve<SetEntityHandledRoute>(), _container.Resolve<LevelRoute>(), _container.Resolve<LevelPictureIdRoute>(), _container.Resolve<LevelTextInAbstractNumberRoute>(),
                _container.Resolve<LevelFormatRoute>(), _container.Resolve<VanishTagInLevelRoute>(), _container.Resolve<LevelDispatchRoute>()
            });
        }
    }


}
