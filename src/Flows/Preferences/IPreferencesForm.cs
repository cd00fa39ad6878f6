namespace Alderex.Flows.Preferences
{
    public interface IPreferencesForm : IForm
    {
    }
}
