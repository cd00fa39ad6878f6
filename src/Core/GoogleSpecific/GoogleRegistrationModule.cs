using Autofac;
using Alderex.Core.Infrastructure;

namespace Alderex.Core.GoogleSpecific
{
    public class GoogleRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One facade and one proxy per container, like every other registration.
            builder.RegisterType<GoogleCalendarFacade>().As<ICalendarFacade>().SingleInstance();
            // The application title is passed to the service as its application name.
            builder.Register((c) => new CalendarServiceProxy(c.Resolve<IAppSettings>().ApplicationTitle))
                   .As<ICalendarServiceProxy>().SingleInstance();
        }
    }
}
