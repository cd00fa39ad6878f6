using Autofac.Builder;
using Alderex.Flows.Event;
using Alderex.Flows.FirstTimeWizard;
using Alderex.Flows.Preferences;
using Alderex.Flows.QuickAdd;
using Alderex.Flows.Tray;

namespace Alderex.Core.Infrastructure
{
    /// <summary>
    /// Registers each flow controller as a singleton so every resolve shares the same controller
    /// and its state.
    /// </summary>
    public class ControllersRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register<TrayIconController>().As<ITrayIconController>().SingletonScoped();
            builder.Register<PreferencesController>().As<IPreferencesController>().SingletonScoped();
            builder.Register<EventController>().As<IEventController>().SingletonScoped();
            builder.Register<FirstTimeWizardController>().As<IFirstTimeWizardController>().SingletonScoped();
            builder.Register<QuickAddController>().As<IQuickAddController>().SingletonScoped();
        }
    }
}
