using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Shared.Core.Infrastructure
{
    /// <summary>
    /// Service locator. A type registered as a type is built anew on each resolve; a singleton is
    /// shared; a lazy singleton is built on first resolve. An unregistered concrete class is built
    /// from its constructor, each parameter resolved in turn.
    /// </summary>
    public class Locator : ILocator
    {
        private readonly ConcurrentDictionary<Type, Func<object>> factories = new ConcurrentDictionary<Type, Func<object>>();

        public static Locator Instance { get; } = new Locator();

        public void Register<TService, TImplementation>() where TImplementation : TService
        {
            this.factories[typeof(TService)] = () => this.Construct(typeof(TImplementation));
        }

        public void RegisterSingleton<TService>(TService instance)
        {
            this.factories[typeof(TService)] = () => instance;
        }

        public void RegisterLazySingleton<TService>(Func<TService> factory)
        {
            var lazy = new Lazy<TService>(factory);
            this.factories[typeof(TService)] = () => lazy.Value;
        }

        public T Resolve<T>() => (T)this.Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (this.factories.TryGetValue(type, out var factory))
            {
                return factory();
            }

            if (type.IsAbstract || type.IsInterface)
            {
                throw new InvalidOperationException($"Locator: nothing is registered for {type.FullName}");
            }

            return this.Construct(type);
        }

        private object Construct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => this.Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
