using System;
using Unity;

namespace Common.Containers
{
    public static class UnityContainerCommon
    {
        private static readonly Lazy<IUnityContainer> Container = new Lazy<IUnityContainer>(Build);

        public static IUnityContainer GetContainer()
        {
            return Container.Value;
        }

        private static IUnityContainer Build()
        {
            var container = new UnityContainer();
            return container;
        }
    }
}
