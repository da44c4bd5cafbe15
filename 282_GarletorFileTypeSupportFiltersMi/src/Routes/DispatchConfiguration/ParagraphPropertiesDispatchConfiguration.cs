/*
 * Lists the handlers for paragraph property entities: a paragraph style route, an empty-tag
 * removal route, a route that saves the properties' inner XML to the context, and
 * ParagraphPropertiesDispatchRoute last. Routes builds the four-item list from the container on
 * its first call and returns that cached list on every call after.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class ParagraphPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until Routes builds it, so the container is asked for these four routes only
        /// on the call that finds this field null.
        /// </summary>
        private List<Action<Entity>> _routes;

        public ParagraphPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                               {
                                   _container.Resolve<ParagraphStyleRoute>().Handle,
                                   _container.Resolve<RemoveEmptyTagRoute>().Handle,
                                   _container.Resolve<SaveParagraphPropertiesInnerXmlToContextRoute>().Handle,
                                   _container.Resolve<ParagraphPropertiesDispatchRoute>().Handle
                               };
            }

            return _routes;
        }
    }
}
