/*
 * AES encrypts and decrypts text. Both directions build the algorithm from one 48-byte value,
 * derived with PBKDF2 at 1000 iterations, so text encrypted here decrypts only with the same split
 * of that value.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace OCFileEncryDecry
{
	/// <summary>
	/// Encrypts and decrypts text with a fixed key: the encrypted ConfigAdmin.xml and the OLD
	/// password encoding both use it. The result is Base64 text.
	/// </summary>
	public class clsEncryDecry
	{
		/// <summary>
		/// Derived once, when the class is first used. It is 48 bytes so that fnCreateAlgorithm can
		/// split it into a 32-byte key and a 16-byte IV.
		/// </summary>
		private static readonly byte[] bKey = new Rfc2898DeriveBytes("WinAppConfigAdmin", Encoding.ASCII.GetBytes("ConfigAdminSalt"), 1000).GetBytes(48);

		private static SymmetricAlgorithm fnCreateAlgorithm()
		{
			Aes oAes = Aes.Create();
			byte[] bIV = new byte[16];
			byte[] bAesKey = new byte[32];
			Array.Copy(bKey, 0, bAesKey, 0, 32);
			Array.Copy(bKey, 32, bIV, 0, 16);
			oAes.Key = bAesKey;
			oAes.IV = bIV;
			return oAes;
		}

		public static string fnEncrypt(string strPlainText)
		{
			using (SymmetricAlgorithm oAlgorithm = fnCreateAlgorithm())
			using (ICryptoTransform oTransform = oAlgorithm.CreateEncryptor())
			{
				byte[] bData = Encoding.UTF8.GetBytes(strPlainText);
				// PKCS7 padding fills the last 16-byte block, so a 5-byte password becomes 16
				// bytes, or 24 Base64 characters.
				return Convert.ToBase64String(oTransform.TransformFinalBlock(bData, 0, bData.Length));
			}
		}

		public static string fnDecrypt(string strCipherText)
		{
			using (SymmetricAlgorithm oAlgorithm = fnCreateAlgorithm())
			using (ICryptoTransform oTransform = oAlgorithm.CreateDecryptor())
			{
				byte[] bData = Convert.FromBase64String(strCipherText.Trim());
				return Encoding.UTF8.GetString(oTransform.TransformFinalBlock(bData, 0, bData.Length));
			}
		}
	}
}
