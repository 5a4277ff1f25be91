using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CEDev1
{
	/// <summary>Symmetric encryption keyed by a passphrase (AES-256, CBC, PKCS7).</summary>
	public static class Crypto
	{
		private static readonly byte[] Salt = Encoding.ASCII.GetBytes("CEDev1.Crypto.Salt");

		/// <summary>
		/// Encrypts data with a key and IV derived from the passphrase (PBKDF2 over a fixed salt), so the
		/// same passphrase and data always give the same bytes.
		/// </summary>
		public static byte[] Encrypt(string passphrase, byte[] data)
		{
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(passphrase, Salt, 1000))
			using (Aes aes = Aes.Create())
			{
				aes.Key = derive.GetBytes(32);
				aes.IV = derive.GetBytes(16);
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						cs.Write(data, 0, data.Length);
					}
					return ms.ToArray();
				}
			}
		}
	}
}
