/*
 * Exposes route lists keyed by Type, which are set up through InitializeRoutes.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
	internal interface IRoutesProvider
	{
		void InitializeRoutes();
		Dictionary<Type, List<IFilterRoute>> Routes { get; }
	}
}
