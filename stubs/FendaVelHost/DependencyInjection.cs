// Stand-in for the FendaVel host's dependency-injection root and container
// (FendaVel.Desktop.DependencyConfiguration, FendaVel.Shared.Infrastructure.DependencyInjection).
using System;
using System.Collections.Generic;
using FendaVel.Business.AutomaticUpdates;
using FendaVel.Business.Interfaces;
using FendaVel.Business.Interfaces.AdministrationSettings;
using FendaVel.Business.Interfaces.Authentication.Services;
using FendaVel.Business.Interfaces.Landen;
using FendaVel.Business.Interfaces.LocalFeatureFlags;
using FendaVel.ServiceGateways.Interfaces;
using FendaVel.Shared.Infrastructure.DependencyInjection.Interfaces.Containers;

namespace FendaVel.Shared.Infrastructure.DependencyInjection.Interfaces.Containers
{
    public interface IDependencyContainer
    {
        T Resolve<T>();
        void Register<T>(T instance);
    }

    public interface IConfigureDependencyContainer
    {
        void Configure(IDependencyContainer container);
    }
}

namespace FendaVel.Desktop.DependencyConfiguration
{
    public class DependencyContainer : IDependencyContainer
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        // What is not registered resolves to null.
        public T Resolve<T>()
        {
            lock (_instances) return _instances.TryGetValue(typeof(T), out object instance) ? (T)instance : default(T);
        }

        public void Register<T>(T instance)
        {
            lock (_instances) _instances[typeof(T)] = instance;
        }
    }

    public static class DependencyRoot
    {
        public static IDependencyContainer RootContainer { get; private set; }

        public static void Initialize(IConfigureDependencyContainer configuration)
        {
            var container = new DependencyContainer();
            configuration.Configure(container);
            RootContainer = container;
        }
    }

    // The host's own services; the optional ones (logger, application settings)
    // are registered by whoever has them.
    public class DependencyContainerConfiguration : IConfigureDependencyContainer
    {
        public void Configure(IDependencyContainer container)
        {
            container.Register<IServiceGateways>(new FendaVel.ServiceGateways.ServiceGateways(container));
            container.Register<ILoginType>(new LoginType(false));
            container.Register<ICheckFeatureFlags>(new CheckFeatureFlags());
            container.Register<ILocalFeatureFlagsService>(new LocalFeatureFlagsService());
            container.Register<ILicenceController>(new LicenceController());
            container.Register<ICachingLandController>(new CachingLandController());
            container.Register<IUpdateManagerProvider>(new UpdateManagerProvider());
            container.Register<IAdministrationSettingsController>(new AdministrationSettingsController());
        }
    }
}
