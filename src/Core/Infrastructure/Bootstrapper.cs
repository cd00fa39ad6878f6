/*
 * Starts the application in a fixed order: Windows Forms visual settings, then the Autofac
 * container, then logging, then handlers for unhandled exceptions. Logger.Configure resolves
 * IAppSettings from the container, so the container must be built first. The exception handlers
 * log through that configured logger. ContainerAccessor keeps the built container in a static
 * property, and Resolve reads from it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Alderex.Core.GoogleSpecific;
using Alderex.Core.Startup;
using Alderex.Flows;
using IContainer = Autofac.IContainer;

namespace Alderex.Core.Infrastructure
{
    public static class Bootstrapper
    {
        public static void BootstrapApplication() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ContainerAccessor.RegisterComponents();

            Logger.Configure();

            ExceptionHandler.RegisterUnhandledExceptionEvents();
        }
    }

    public class ContainerAccessor
    {
        public static IContainer Container { get; private set; }

        public static void RegisterComponents() {
            var builder = new ContainerBuilder();

            // When one service is resolved, Autofac uses the last registration for it. So the
            // explicit registrations and the three modules that follow override classes matched by
            // the naming convention.
            RegisterDefaultComponents(builder);
            RegisterAdditionalComponents(builder);

            builder.RegisterModule(new ControllersRegistrationModule());
            builder.RegisterModule(new GoogleRegistrationModule());
            builder.RegisterModule(new SensitiveModule());

            Container = builder.Build();
        }

        /// <summary>
        /// Until RegisterComponents has run, Container is null and this call throws.
        /// </summary>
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
                // Type.GetType with a bare name searches only this assembly and the core library,
                // so a class whose interface lives elsewhere stays unregistered.
                // Alderex.Core.Infrastructure.Logger yields Alderex.Core.Infrastructure.ILogger.
                var interfaceType = Type.GetType(@class.FullName.Replace(@class.Name, "I" + @class.Name));

                if (interfaceType != null) {
                    builder.RegisterType(@class).As(interfaceType).SingleInstance();
                }
            }
        }

        private static void RegisterAdditionalComponents(ContainerBuilder builder) {
            // Every registration keeps one instance per container.
            builder.RegisterType<LocalEventStorage>().As<IEventStorage>().SingleInstance();
            builder.RegisterType<AppSettings>().As<IAppSettings>().SingleInstance();
            builder.RegisterType<ApplicationInfo>().As<IApplicationInfo>().SingleInstance();
            builder.RegisterType<Session>().As<ISession>().SingleInstance();
            builder.RegisterType<FormFactory>().As<IFormFactory>().SingleInstance();
            // Without SingleInstance, the lambda runs on every resolve and returns whatever the
            // static SynchronizationContext holds at that moment.
            builder.Register(context => AlderexApplicationContext.SynchronizationContext);
            builder.RegisterAssemblyTypes(typeof(Bootstrapper).Assembly).AsClosedTypesOf(typeof(ICommandHandler<>)).SingleInstance();
            builder.RegisterType<EventsLock>().SingleInstance();
            // The lambda reads the static Container only when it is resolved, which is after Build
            // has returned and the property is set.
            builder.Register(context => Container).As<IContainer>().SingleInstance();
            builder.Register(context => NLog.LogManager.GetLogger("logger")).As<NLog.Logger>().SingleInstance();
            // Startup tasks run in this order: logging first, then the data folder, then the
            // exception handlers, before any window exists.
            builder.RegisterType<ConfigureLogger>().As<IStartupTask>().SingleInstance();
            builder.RegisterType<EnsureDataFilesFolderExists>().As<IStartupTask>().SingleInstance();
            builder.RegisterType<RegisterExceptionHandlers>().As<IStartupTask>().SingleInstance();
        }
    }
}
