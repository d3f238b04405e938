using System;

namespace Shared.Core.Infrastructure
{
    public interface ILocator
    {
        void Register<TService, TImplementation>() where TImplementation : TService;

        void RegisterSingleton<TService>(TService instance);

        void RegisterLazySingleton<TService>(Func<TService> factory);

        T Resolve<T>();

        object Resolve(Type type);
    }
}
