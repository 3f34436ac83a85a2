// Stand-in for Zenject: a DiContainer with the binding chain the project calls, building by
// constructor through Microsoft.Extensions.DependencyInjection's ActivatorUtilities. It is not Zenject.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using UnityEngine;

namespace Zenject
{
    public class DiContainer : IServiceProvider
    {
        private readonly Dictionary<Type, Func<object>> _bindings = new();

        /// <summary>
        /// Binding a contract again replaces the earlier binding here; Zenject keeps both, and
        /// Resolve then throws.
        /// </summary>
        public void BindInstance<T>(T p_instance) => _bindings[typeof(T)] = () => p_instance;
        public ConcreteBinder Bind<T>() => new(this, typeof(T));
        /// <summary>
        /// An unbound type gives null here, unlike Zenject, whose Resolve throws.
        /// </summary>
        public T Resolve<T>() => (T)GetService(typeof(T));
        public object GetService(Type p_type) => _bindings.TryGetValue(p_type, out var get) ? get() : null;
        internal void Provide(Type p_contract, Func<object> p_get) => _bindings[p_contract] = p_get;
    }

    public class ConcreteBinder
    {
        private readonly DiContainer _container;
        private Type _concrete;
        private object[] _arguments = [];
        private bool _single;
        private object _instance;

        internal ConcreteBinder(DiContainer p_container, Type p_contract)
        {
            _container = p_container;
            _concrete = p_contract;
            p_container.Provide(p_contract, Get);
        }

        public ConcreteBinder To<T>() { _concrete = typeof(T); return this; }
        public ConcreteBinder AsSingle() { _single = true; return this; }
        public ConcreteBinder WithArguments(params object[] p_arguments) { _arguments = p_arguments; return this; }
        /// <summary>Builds the instance now, at install time, instead of on first request.</summary>
        public void NonLazy() => Get();

        private object Get() => _single ? _instance ??= Create() : Create();
        private object Create() => ActivatorUtilities.CreateInstance(_container, _concrete, _arguments);
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        public DiContainer Container { get; set; }
        public abstract void InstallBindings();
    }
}
