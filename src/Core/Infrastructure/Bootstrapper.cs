using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Autofac.Builder;
using Autofac.Registrars.Delegate;
using Alderex.Core.GoogleSpecific;
using Alderex.UI;
using IContainer = Autofac.IContainer;

namespace Alderex.Core.Infrastructure
{
    public static class Bootstrapper
    {
        public static void BootstrapApplication() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ComponentFactory.RegisterComponents();

            Logger.Configure();

            ExceptionHandler.RegisterUnhandledExceptionEvents();
        }
    }

    public class ComponentFactory
    {
        public static IContainer Container { get; private set; }

        public static void RegisterComponents() {
            var builder = new ContainerBuilder();

            // Components default to one instance per container unless registered otherwise.
            builder.SetDefaultScope(InstanceScope.Container);

            RegisterDefaultComponents(builder);
            RegisterAdditionalComponents(builder);

            builder.RegisterModule(new ControllersRegistrationModule());
            builder.RegisterModule(new GoogleRegistrationModule());
            // Modules are registered last, so their registrations override the convention-based
            // ones for the same interface.
            builder.RegisterModule(new SensitiveModule());

            Container = builder.Build();
        }

        public static T Resolve<T>() {
            return Container.Resolve<T>();
        }

        private static void RegisterDefaultComponents(ContainerBuilder builder) {
            // Convention: a class Foo is mapped to an interface IFoo in the same namespace, e.g.
            // Alderex.Core.Session to Alderex.Core.ISession.
            var classes = typeof(Bootstrapper)
                .Assembly
                .GetTypes()
                .Where(type => type.IsClass);

            foreach (var @class in classes) {
                // Type.GetType without an assembly name only finds interfaces in this assembly or
                // mscorlib. Replace changes every occurrence of the class name, so a namespace
                // containing it would be altered too.
                var interfaceType = Type.GetType(@class.FullName.Replace(@class.Name, "I" + @class.Name));

                if (interfaceType != null) {
                    builder.Register(@class).As(interfaceType);
                }
            }
        }

        private static void RegisterAdditionalComponents(ContainerBuilder builder) {
            // These replace the per-container default with a single shared instance for the listed
            // services.
            builder.Register<LocalEventStorage>().As<IEventStorage>().SingletonScoped();
            builder.Register<AppSettings>().As<IAppSettings>().SingletonScoped();
            builder.Register<UserSettings>().As<IUserSettings>().SingletonScoped();
            builder.Register<ApplicationInfo>().As<IApplicationInfo>().SingletonScoped();
            builder.Register<Session>().As<ISession>().SingletonScoped();
            builder.Register<FormFactory>().As<IFormFactory>().SingletonScoped();
            // Evaluated on each resolve, so it returns whatever context the application context
            // holds at that moment.
            builder.Register<SynchronizationContext>(context => AlderexApplicationContext.SynchronizationContext);
        }
    }
}
