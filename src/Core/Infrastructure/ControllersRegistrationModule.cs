/*
 * An Autofac module that registers the tray icon, preferences, event, first-time wizard and quick
 * add controllers as single instances. Every resolve of one of these interfaces from the same
 * container therefore returns the same object, so all consumers share its state.
 */
using Autofac;
using Alderex.Flows.Event;
using Alderex.Flows.FirstTimeWizard;
using Alderex.Flows.Preferences;
using Alderex.Flows.QuickAdd;
using Alderex.Flows.Tray;

namespace Alderex.Core.Infrastructure
{
    public class ControllersRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TrayIconController>().As<ITrayIconController>().SingleInstance();
            builder.RegisterType<PreferencesController>().As<IPreferencesController>().SingleInstance();
            builder.RegisterType<EventController>().As<IEventController>().SingleInstance();
            builder.RegisterType<FirstTimeWizardController>().As<IFirstTimeWizardController>().SingleInstance();
            builder.RegisterType<QuickAddController>().As<IQuickAddController>().SingleInstance();
        }
    }
}
