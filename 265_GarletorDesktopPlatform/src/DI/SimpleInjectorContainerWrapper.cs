/*
 * Wraps one SimpleInjector Container behind the platform's IContainer, translating the platform
 * Lifestyle into SimpleInjector's Singleton or Transient through GetLifestyle. Methods that name
 * an implementation type first check that it loads (CanLoad), and assembly scans go through
 * TypesToRegister, so types that fail to load under Mono become throwing registrations or are left
 * out instead of stopping the container build. Disposable registrations are built by hand so the
 * disposable-transient diagnostic can be suppressed on each. As usual for SimpleInjector, all
 * registrations must be made before the first instance is resolved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.UI;
using SimpleInjector;
using SimpleInjector.Diagnostics;
using Lifestyle = Garletor.Platform.Interfaces.DI.Lifestyle;

namespace Garletor.Desktop.Platform.DI
{
	[ExcludeFromCodeCoverage]
	public class SimpleInjectorContainerWrapper : IContainer
	{
		private readonly Container _container;
		public SimpleInjectorContainerWrapper()
		{
			// Auto-verification is off, so diagnostics run only when Verify is called.
			// Unregistered concrete classes can still be resolved, which lets GetInstance and
			// CreateObject build concrete classes that were never registered.
			_container = new Container
			{
				Options =
				{
					// disable peformance warning
					EnableAutoVerification = false,
					ResolveUnregisteredConcreteTypes = true,
					// The modules' singletons take collections of transient services (the exception
					// display filters, the startup actions...) and read them when they are made.
					SuppressLifestyleMismatchVerification = true
				}
			};
		}

		public TService GetInstance<TService>() where TService : class
		{
			return _container.GetInstance<TService>();
		}

		public object GetInstance(Type type)
		{
			return _container.GetInstance(type);
		}

		public void Register<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
		{
			// When the implementation can't load, TService is still registered, with a delegate
			// that rethrows the captured TypeLoadException, so only resolving this service fails
			// and the other registrations go on.
			if (!CanLoad<TImplementation>(out var loadError))
			{
				_container.Register<TService>(() => throw loadError, GetLifestyle(lifestyle));
				return;
			}
			_container.Register<TService, TImplementation>(GetLifestyle(lifestyle));
		}

		/// <summary>
		/// Under Mono a type that names WPF types in its fields can't load. Such a type is registered
		/// all the same, so that the rest of the container is built: asking for it throws its load error.
		/// </summary>
		private static bool CanLoad<TImplementation>(out TypeLoadException loadError)
		{
			try
			{
				// Both calls are made only for their side effect: touching the type and
				// enumerating every field makes the runtime resolve the field types, and a field
				// type that can't load raises TypeLoadException here. Any other exception is not
				// caught.
				typeof(object).IsAssignableFrom(typeof(TImplementation));
				typeof(TImplementation).GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				loadError = null;
				return true;
			}
			catch (TypeLoadException e)
			{
				loadError = e;
				return false;
			}
		}

		public void RegisterDisposable<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
		{
			if (!CanLoad<TImplementation>(out var loadError))
			{
				_container.Register<TService>(() => throw loadError, GetLifestyle(lifestyle));
				return;
			}
			var containerLifestyle = GetLifestyle(lifestyle);
			// The registration is created by hand instead of through Register so the
			// DisposableTransientComponent warning can be silenced on it before AddRegistration
			// maps TService to it; otherwise Verify would flag a transient IDisposable.
			var registration = containerLifestyle.CreateRegistration<TImplementation>(_container);
			registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent,
				"Forms or objects implementing IDisposable should be disposed by app code; not by the container.");
			_container.AddRegistration(typeof(TService), registration);
		}

		/// <summary>
		/// Delegate registrations skip the load check, since no implementation type is named.
		/// </summary>
		public void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class
		{
			_container.Register(instanceCreator, GetLifestyle(lifestyle));
		}

		public void Register<TService, TImplementation>() where TService : class where TImplementation : class, TService
		{
			if (!CanLoad<TImplementation>(out var loadError))
			{
				_container.Register<TService>(() => throw loadError);
				return;
			}
			_container.Register<TService, TImplementation>();
		}

		public void Register<TService>(Func<TService> instanceCreator) where TService : class
		{
			_container.Register(instanceCreator);
		}

		public void Register(Type openGenericServiceType, Assembly assemblies, Lifestyle lifestyle)
		{
			_container.Register(openGenericServiceType, assemblies, GetLifestyle(lifestyle));
		}

		public bool CanResolve(Type objectType)
		{
			return _container.GetRegistration(objectType) != null;
		}

		public object CreateObject(Type objectType, XElement attributeElement = null)
		{
			return _container.GetInstance(objectType);
		}

		/// <summary>
		/// Because auto-verification is switched off, this is the only point where the container
		/// checks its registrations; lifestyle mismatches are excluded by the constructor options.
		/// </summary>
		public void Verify()
		{
			_container.Verify();
		}

		public void RegisterAll<TService>(Assembly assembly) where TService : class
		{
			// Append adds to the TService collection rather than replacing it, so several
			// assemblies can each contribute implementations; these take the container's default
			// lifestyle.
			var typesToRegister = TypesToRegister(typeof(TService), assembly);
			foreach (var typeToRegister in typesToRegister)
				_container.Collection.Append(typeof(TService), typeToRegister);
		}

		public void RegisterAllDisposable<TService>(Assembly assembly, Lifestyle lifestyle) where TService : class
		{
			var containerLifestyle = GetLifestyle(lifestyle);
			var typesToRegister = TypesToRegister(typeof(TService), assembly);
			foreach (var typeToRegister in typesToRegister)
			{
				// Each scanned type gets its own hand-built registration so the
				// disposable-transient warning can be suppressed before it is appended.
				var registration = containerLifestyle.CreateRegistration(typeToRegister, _container);
				registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent,
					"Forms or objects implementing IDisposable should be disposed by app code; not by the container.");
				_container.Collection.Append(typeof(TService), registration);
			}
		}

		public void RegisterAll<TService>(Assembly assembly, Lifestyle lifestyle) where TService : class
		{
			var typesToRegister = TypesToRegister(typeof(TService), assembly);
			foreach (var typeToRegister in typesToRegister)
				_container.Collection.Append(typeof(TService), typeToRegister, GetLifestyle(lifestyle));
		}

		/// <summary>
		/// The concrete implementations of the service in the assembly. Where some of its types
		/// cannot be loaded (types built on WPF, under Mono), the ones that load are taken.
		/// </summary>
		private IEnumerable<Type> TypesToRegister(Type serviceType, Assembly assembly)
		{
			try
			{
				// GetTypesToRegister scans the whole assembly and can fail when one type in it
				// won't load; the fallback repeats the search by hand over only the types that did
				// load, materialized with ToList.
				return _container.GetTypesToRegister(serviceType, new[] { assembly });
			}
			catch (Exception e) when (e is TypeLoadException || e.InnerException is ReflectionTypeLoadException)
			{
				return LoadableTypes(assembly).Where(t => IsImplementation(serviceType, t)).ToList();
			}
		}

		private static IEnumerable<Type> LoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException load)
			{
				// ReflectionTypeLoadException.Types holds null for each type that failed to load;
				// those entries are dropped and the rest kept.
				return load.Types.Where(t => t != null);
			}
		}

		private static bool IsImplementation(Type serviceType, Type type)
		{
			try
			{
				// For an open generic service such as IWindow<>, a class matches when it
				// implements any closed form, for example a class implementing IWindow<Settings>;
				// for other services plain assignability decides.
				bool implementsService = serviceType.IsGenericTypeDefinition
					? type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == serviceType)
					: serviceType.IsAssignableFrom(type);
				// Interfaces, abstract classes and classes with open type parameters are excluded;
				// a TypeLoadException while inspecting the type also excludes it.
				return implementsService && type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters;
			}
			catch (TypeLoadException)
			{
				return false;
			}
		}

		public void InitCollectionRegistration<TService>() where TService : class
		{
			// The collection is registered with no assemblies, hence no types, so resolving it
			// yields an empty sequence when nothing else is appended.
			_container.Collection.Register<TService>(Array.Empty<Assembly>());
		}

		public void InitCollectionRegistration(Type type)
		{
			_container.Collection.Register(type, Array.Empty<Assembly>());
		}

		public void AppendCollection<TService, TImplementation>() where TService : class where TImplementation : class, TService
		{
			_container.Collection.Append<TService, TImplementation>();
		}

		public void AppendCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
		{
			_container.Collection.Append<TService, TImplementation>(GetLifestyle(lifestyle));
		}

		public IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class
		{
			return _container.GetAllInstances<TService>();
		}

		public IEnumerable<object> GetAllInstancesFor(Type type)
		{
			return _container.GetAllInstances(type);
		}

		public void AutoRegisterWindows(Assembly assembly)
		{
			//First register "IWindow" implementations
			var windowsToRegister = TypesToRegister(typeof(IWindow), assembly);
			var genericWindowsToRegister = TypesToRegister(typeof(IWindow<>), assembly);

			foreach (var typeToRegister in windowsToRegister)
			{
				// Each IWindow implementation is registered as transient under its own concrete
				// type, not under IWindow, so callers resolve the class itself.
				var registration = global::SimpleInjector.Lifestyle.Transient.CreateRegistration(typeToRegister, _container);
				registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent,
					"Forms or objects implementing IDisposable should be disposed by app code; not by the container.");
				_container.AddRegistration(typeToRegister, registration);
			}

			//Then the register "IWindow<T>" with "IWindow"
			//because we actually need the actual implementation rather than "IWindow<T>" interface registered in our container
			foreach (var typeToRegister in genericWindowsToRegister)
			{
				var registration = global::SimpleInjector.Lifestyle.Transient.CreateRegistration(typeToRegister, _container);
				registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent,
					"Forms or objects implementing IDisposable should be disposed by app code; not by the container.");

				// The registration key is the first constructed generic interface whose name
				// starts with IWindow, for example IWindow<Settings> for a class implementing it;
				// if a class implements several such interfaces, only the one returned first by
				// GetInterfaces is used.
				var firstWindowInterface = typeToRegister.GetInterfaces().First(t => t.IsConstructedGenericType && t.Name.StartsWith("IWindow"));
				_container.AddRegistration(firstWindowInterface, registration);
			}
		}

		public void AutoRegisterWindows(IModule module)
		{
			var moduleAssembly = Assembly.GetAssembly(module.GetType());
			AutoRegisterWindows(moduleAssembly);
		}

		public void RegisterOpenGeneric(Type serviceType, Type implementationType, Lifestyle lifestyle)
		{
			// A conditional registration whose predicate always returns true applies to every
			// closed version of the open generic service that is requested.
			_container.RegisterConditional(serviceType, implementationType, GetLifestyle(lifestyle), _ => true);
		}

		/// <summary>
		/// Registers every T implementation in the module's assembly (those that load) as the whole T collection.
		/// </summary>
		public void RegisterWizardPages<T>(IModule module) where T : class
		{
			var moduleAssembly = Assembly.GetAssembly(module.GetType());
			// Collection.Register defines the whole T collection from the loadable implementations
			// found, with the container's default lifestyle.
			_container.Collection.Register(typeof(T), TypesToRegister(typeof(T), moduleAssembly));
		}

		public void AppendDisposableCollection<TService, TImplementation>(Lifestyle lifestyle) where TService : class where TImplementation : class, TService
		{
			// Under Mono a type that names WPF types in its fields can't load: the collection holds the ones that load,
			// so that enumerating it gives them.
			if (!CanLoad<TImplementation>(out _))
			{
				return;
			}
			var containerLifestyle = GetLifestyle(lifestyle);
			// Like RegisterDisposable, but the hand-built registration is appended to the TService
			// collection instead of being mapped as the single TService.
			var registration = containerLifestyle.CreateRegistration<TImplementation>(_container);
			registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent,
				"Forms or objects implementing IDisposable should be disposed by app code; not by the container.");
			var serviceType = typeof(TService);
			_container.Collection.Append(serviceType, registration);
		}

		public void AppendCollection<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class
		{
			_container.Collection.Append(instanceCreator, GetLifestyle(lifestyle));
		}

		public void AppendDisposableCollection<TService>(Func<TService> instanceCreator, Lifestyle lifestyle) where TService : class
		{
			var containerLifestyle = GetLifestyle(lifestyle);
			var registration = containerLifestyle.CreateRegistration(instanceCreator, _container);
			registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent,
				"Forms or objects implementing IDisposable should be disposed by app code; not by the container.");
			var serviceType = typeof(TService);
			_container.Collection.Append(serviceType, registration);
		}

		public void Dispose()
		{
			// Disposing the SimpleInjector container also disposes the disposable singletons it
			// created; transient instances are left to their owners.
			_container?.Dispose();
			GC.SuppressFinalize(this);
		}

		private global::SimpleInjector.Lifestyle GetLifestyle(Lifestyle lifestyle)
		{
			// Only Singleton and Transient map; any other value throws ArgumentException, so a
			// call passing it fails at the point where the lifestyle is mapped.
			switch (lifestyle)
			{
				case Lifestyle.Singleton:
					return global::SimpleInjector.Lifestyle.Singleton;
				case Lifestyle.Transient:
					return global::SimpleInjector.Lifestyle.Transient;
				default:
					throw new ArgumentException(
						"Exotic choise of lifestyle ... unfurtunatley not implemented in our container");
			}
		}
	}
}
