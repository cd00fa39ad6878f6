/*
 * Enumerates outcomes of a credentials check, separating invalid credentials from other
 * authentication and network failures.
 */
namespace Alderex.Core
{
    public enum CredentialsCheckResult
    {
        Success,
        InvalidCredentials,
        GenericAuthenticationError,
        NetworkError
    }
}
