/*
 * Contract for turning text into cipher text and back with a key the caller supplies, optionally
 * hashing it.
 */
namespace Obmedor.Core.Encryption
{
    public interface IEncryption
    {
        string Encrypt(string clearText, bool useHashing, string key);

        string Decrypt(string cipherText, bool useHashing, string key);
    }
}
