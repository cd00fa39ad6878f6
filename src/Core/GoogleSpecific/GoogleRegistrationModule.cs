using Autofac.Builder;
using Alderex.Core.Infrastructure;

namespace Alderex.Core.GoogleSpecific
{
    public class GoogleRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Not singleton scoped, so each resolve creates a new facade and proxy.
            builder.Register<GoogleCalendarFacade>().As<ICalendarFacade>();
            // The application title is passed to the service as its application name.
            builder.Register<CalendarServiceProxy>((c) => new CalendarServiceProxy(c.Resolve<IAppSettings>().ApplicationTitle))
                   .As<ICalendarServiceProxy>();
        }
    }
}
