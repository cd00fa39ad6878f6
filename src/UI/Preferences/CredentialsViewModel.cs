using Alderex.Core;

namespace Alderex.UI.Preferences
{
    /// <summary>
    /// The account to prefill, or the outcome of checking the credentials.
    /// </summary>
    public class CredentialsViewModel
    {
        public string Account { get; set; }
        public CredentialsCheckResult CredentialsCheckResult { get; set; }
    }

    public class CredentialsInputModel
    {
        public string Account { get; set; }
        public string Password { get; set; }
    }
}
