namespace Alderex.Flows.Preferences
{
    /// <summary>
    /// Asks for the account and password and closes with OK once they are verified.
    /// </summary>
    public interface ICredentialsForm : IForm
    {
    }
}
