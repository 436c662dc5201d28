using System;
using System.Text;


namespace Obmedor.Core.Text
{
    public class Base64Encoding: IEncoding
    {
		/// <summary>
		/// Base64s the encode.
		/// </summary>
		/// <param name="plainText">The plain text.</param>
		public string Base64Encode(string plainText)
		{
			// "abc" becomes 3 UTF-8 bytes and then "YWJj".
			var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
			return Convert.ToBase64String(plainTextBytes);
		}


		/// <summary>
		/// Base64s the decode.
		/// </summary>
		/// <param name="base64EncodedData">The base64 encoded data.</param>
		public string Base64Decode(string base64EncodedData)
		{
			// Input that is not valid Base64 throws FormatException.
			var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
			return Encoding.UTF8.GetString(base64EncodedBytes);
		}
    }
}
