using System;
using Java.Security;
using Java.Util;
using Javax.Crypto;
using Javax.Crypto.Spec;
using System.Text;

namespace Base
{
	public class SettingsOb
	{
		private const string Header = "Dialogo.Settings.Ob|";
		private const string KeygenAlgorithm = "PBEWITHSHAAND256BITAES-CBC-BC";
		private const string CipherAlgorithm = "AES/CBC/PKCS5Padding";
		private readonly Cipher encryptor;
		private readonly Cipher decryptor;
		private static readonly byte[] Iv = {12, 34, 81, 50, 52, 102, 41, 62, 107, 11, 0, 29, 71, 65, 12, 44};

		public SettingsOb(byte[] salt, string applicationId, string deviceId)
		{

			try
			{
				var keyFactory = SecretKeyFactory.GetInstance(KeygenAlgorithm);
				var keySpec = new PBEKeySpec((applicationId + "k" + deviceId).ToCharArray(), salt, 1024, 256);
				var secretKey = keyFactory.GenerateSecret(keySpec);
				var secret = new SecretKeySpec(secretKey.GetEncoded(), "AES");

				encryptor = Cipher.GetInstance(CipherAlgorithm);
				encryptor.Init(CipherMode.EncryptMode, secret, new IvParameterSpec(Iv));

				decryptor = Cipher.GetInstance(CipherAlgorithm);
				decryptor.Init(CipherMode.DecryptMode, secret, new IvParameterSpec(Iv));
			}
			catch (GeneralSecurityException e)
			{
				// Any failure to build the key or the ciphers is rethrown as an unchecked Java
				// RuntimeException.
				throw new Java.Lang.RuntimeException("Invalid environment", e);
			}
		}

		public string Obfuscate(string original, string key)
		{
			if (original == null)
			{
				return null;
			}
			// Header is prepended as an integrity check.
			try
			{
				// Binding the key into the plaintext means a value copied under a different key
				// fails the prefix check on read; for example, key "name" with value "Ann"
				// encrypts "Dialogo.Settings.Ob|nameAnn".
				var bytes = Encoding.UTF8.GetBytes(Header + key + original);
				var encrypted = encryptor.DoFinal(bytes);
				var encoded = Convert.ToBase64String(encrypted);
				return encoded;
			}
			catch (Java.IO.UnsupportedEncodingException e)
			{
				throw new Java.Lang.RuntimeException("Invalid environment", e);
			}
			catch (GeneralSecurityException e)
			{
				throw new Java.Lang.RuntimeException("Invalid environment", e);
			}
		}

		public string Unobfuscate(string obfuscated, string key)
		{
			if (obfuscated == null)
			{
				return null;
			}
			// Header is checked as an integrity check.
			try
			{
				var raw = Convert.FromBase64String(obfuscated);

				var original = decryptor.DoFinal(raw);
				if (original == null)
					return "";
				var originalString = Encoding.UTF8.GetString(original);
				string headerKey = Header + key;
				// A mismatched prefix yields an empty string rather than an error, as do the bad
				// Base64, block size and padding failures below.
				if (!originalString.StartsWith(headerKey))
				{
					return "";
				}
				// Strips the header and key, leaving only the stored value.
				var o = originalString.Substring(headerKey.Length);
				return o;
			}
			catch (FormatException)
			{
				return "";
			}
			catch (Java.Lang.IllegalArgumentException)
			{
				return "";
			}
			catch (IllegalBlockSizeException)
			{
				return "";
			}
			catch (BadPaddingException)
			{
				return "";
			}
			catch (Java.IO.UnsupportedEncodingException e)
			{
				throw new Java.Lang.RuntimeException("Invalid environment", e);
			}
		}
	}
}
