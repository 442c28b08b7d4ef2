// Stand-in for the WebActivatorEx package, which is not served here: before the application starts it runs
// the methods that this assembly's PreApplicationStartMethod attributes name, and those of its
// ApplicationShutdownMethod attributes when the application domain unloads.
[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]
namespace WebActivatorEx
{
    using System;
    using System.Reflection;

    public abstract class MethodAttribute : Attribute
    {
        protected MethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public MethodInfo Method { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : MethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : MethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            Invoke(typeof(PreApplicationStartMethodAttribute));
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Invoke(typeof(ApplicationShutdownMethodAttribute));
        }

        private static void Invoke(Type attributeType)
        {
            foreach (MethodAttribute attribute in typeof(ActivationManager).Assembly.GetCustomAttributes(attributeType, false))
            {
                attribute.Method.Invoke(null, null);
            }
        }
    }
}
