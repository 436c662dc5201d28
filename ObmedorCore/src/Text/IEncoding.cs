/*
 * Contract for converting text to Base64 and back.
 */
namespace Obmedor.Core.Text
{
    public interface IEncoding
    {
        string Base64Encode(string plainText);
        string Base64Decode(string base64EncodedData);
    }
}
