/*
 * Pairs a retrieved authentication token with the result of the credentials check that produced
 * it.
 */
namespace Alderex.Core
{
    public class AuthenticationTokenRetrievalStatus
    {
        public string Token { get; set; }

        public CredentialsCheckResult Result { get; set; }
    }
}
