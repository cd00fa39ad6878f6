/*
 * Declares a pair of string operations to encrypt and decrypt text.
 */
namespace Alderex.Core
{
    public interface ICryptoHelper
    {
        string Encrypt(string text);
        string Decrypt(string text);
    }
}
