// Stand-in for Prism.Unity.PrismApplication (Prism 7.2): the application base over Unity.
// Real work: it supplies the Unity container to PrismApplicationBase.
using Prism.Ioc;
using Prism.Unity.Ioc;
using Unity;

namespace Prism.Unity
{
    /// <summary>Root of App.xaml: a PrismApplicationBase whose container is Unity's.</summary>
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication()
            : this(null)
        {
        }

        protected PrismApplication(IPlatformInitializer initializer)
            : base(initializer)
        {
        }

        protected override IContainerExtension CreateContainerExtension()
        {
            return new UnityContainerExtension(new UnityContainer());
        }
    }
}
