// Stand-in for Ninject.Web.Common (with Ninject.Web.Common.WebHost) and Ninject.MVC5, which are not served
// here: the bootstrapper keeps the application's kernel and lets MVC build its controllers through it;
// the HTTP modules hand each application instance and each request's end to the kernel.
namespace Ninject.Web.Common
{
    using System;
    using System.Web;
    using System.Web.Mvc;
    using Ninject.Activation.Caching;

    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(type => kernel.TryGet(type), type => kernel.GetAll(type));
        }

        public void ShutDown()
        {
            kernel.Dispose();
            kernel = null;
        }
    }

    // Releases what the kernel keeps for a request when the request ends.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) => new Bootstrapper().Kernel.Components.Get<ICache>().Clear(HttpContext.Current);
        }

        public void Dispose()
        {
        }
    }

    // Initializes the HTTP modules bound in the kernel for each application instance.
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            foreach (IHttpModule module in new Bootstrapper().Kernel.GetAll<IHttpModule>())
            {
                module.Init(context);
            }
        }

        public void Dispose()
        {
        }
    }

    // Injects the kernel's bindings into each application instance.
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication context)
        {
            lazyKernel().Inject(context);
        }

        public void Dispose()
        {
        }
    }
}
