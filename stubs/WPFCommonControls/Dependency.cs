// Stand-in for the outside dependency-injection library: the static container the library reads.
using System;
using System.Collections.Generic;

namespace ObsaDex.DependencyInjection
{
    public static class Dependency
    {
        public static Container DependencyContainer { get; set; }
    }

    public class Container
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public void Register<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        public T Resolve<T>()
        {
            return _services.TryGetValue(typeof(T), out object service) ? (T)service : default(T);
        }
    }
}
