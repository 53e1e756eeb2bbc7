// Stand-in for Prism.Unity.Ioc (Prism 7.2): IContainerExtension over the real Unity 5 container.
// Real work: every registration and resolution goes to Unity.
using System;
using System.Linq;
using Prism.Ioc;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;

namespace Prism.Unity.Ioc
{
    public class UnityContainerExtension : IContainerExtension
    {
        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
        }

        /// <summary>The Unity container behind this extension.</summary>
        public IUnityContainer Instance { get; }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.RegisterSingleton(from, to);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.RegisterType(from, to);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            // Views are registered by name. Unity would pick the longest constructor, which for
            // NavigationPage(Page root) means building an empty Page; views are made with their
            // parameterless constructor when they have one, as the Forms XAML loader does.
            if (to.GetConstructor(Type.EmptyTypes) != null && to.GetConstructors().Length > 1)
            {
                Instance.RegisterType(from, to, name, new InjectionConstructor());
            }
            else
            {
                Instance.RegisterType(from, to, name);
            }
            return this;
        }

        public bool IsRegistered(Type type)
        {
            return Instance.IsRegistered(type);
        }

        public object Resolve(Type type)
        {
            return Instance.Resolve(type);
        }

        public object Resolve(Type type, string name)
        {
            return Instance.Resolve(type, name);
        }

        public object Resolve(Type type, params (Type Type, object Instance)[] parameters)
        {
            var overrides = parameters.Select(p => (ResolverOverride)new DependencyOverride(p.Type, p.Instance)).ToArray();
            return Instance.Resolve(type, overrides);
        }
    }
}
