/*
 * Records whether the configuration wizard has been completed or is still incomplete.
 */
namespace Alderex.Core
{
    public enum ConfigurationWizardStatus
    {
        Incomplete,
        Complete
    }
}
