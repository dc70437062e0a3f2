// Stand-in for Javax.Crypto.Cipher (Mono.Android): AES in CBC or ECB mode with PKCS5 or no padding,
// handed on to System.Security.Cryptography.Aes.
using System;
using System.Security.Cryptography;

namespace Javax.Crypto
{
    public class Cipher : Java.Lang.Object
    {
        private readonly string transformation;
        private readonly bool cbc;
        private readonly PaddingMode padding;
        private CipherMode mode;
        private byte[] key;
        private byte[] iv;

        private Cipher(string transformation, bool cbc, PaddingMode padding)
        {
            this.transformation = transformation;
            this.cbc = cbc;
            this.padding = padding;
        }

        public static Cipher GetInstance(string transformation)
        {
            if (transformation == null) throw new Java.Lang.NullPointerException("transformation == null");
            string[] parts = transformation.ToUpperInvariant().Split('/');
            if (parts[0] != "AES") throw new Java.Security.NoSuchAlgorithmException("No provider found for " + transformation);
            string m = parts.Length > 1 ? parts[1] : "ECB";
            string p = parts.Length > 2 ? parts[2] : "PKCS5PADDING";
            if (m != "CBC" && m != "ECB") throw new Java.Security.NoSuchAlgorithmException("No provider found for " + transformation);
            PaddingMode pad;
            if (p == "PKCS5PADDING" || p == "PKCS7PADDING") pad = PaddingMode.PKCS7;
            else if (p == "NOPADDING") pad = PaddingMode.None;
            else throw new NoSuchPaddingException("No provider found for " + transformation);
            return new Cipher(transformation, m == "CBC", pad);
        }

        public void Init(CipherMode opmode, Java.Security.IKey key, Java.Security.Spec.IAlgorithmParameterSpec @params)
        {
            byte[] k = key?.GetEncoded();
            if (k == null || (k.Length != 16 && k.Length != 24 && k.Length != 32))
                throw new Java.Security.InvalidKeyException("Unsupported key size: " + (k?.Length ?? 0) + " bytes");
            byte[] v = (@params as Spec.IvParameterSpec)?.GetIV();
            if (cbc)
            {
                if (v == null)
                {
                    if (opmode == CipherMode.DecryptMode) throw new Java.Security.InvalidKeyException("IV must be specified in CBC mode");
                    // This stub has no GetIV, so a generated IV cannot be read back; Java's
                    // Cipher.getIV returns it.
                    v = RandomNumberGenerator.GetBytes(16);
                }
                if (v.Length != 16) throw new Java.Security.InvalidKeyException("IV must be 16 bytes long");
            }
            mode = opmode;
            this.key = k;
            iv = v;
        }

        /// <summary>
        /// A null input throws NullReferenceException here; Java's Cipher.doFinal throws
        /// IllegalArgumentException.
        /// </summary>
        public byte[] DoFinal(byte[] input) => DoFinal(input, 0, input.Length);

        public byte[] DoFinal(byte[] input, int offset, int length)
        {
            if (key == null) throw new Java.Lang.IllegalStateException("Cipher not initialized");
            // An offset or length outside input throws ArgumentOutOfRangeException here, where
            // Java's Cipher throws IllegalArgumentException.
            var data = new ReadOnlySpan<byte>(input, offset, length);
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                if (mode == CipherMode.EncryptMode)
                {
                    if (padding == PaddingMode.None && length % 16 != 0)
                        throw new IllegalBlockSizeException("input must be a multiple of 16 when encrypting with no padding");
                    return cbc ? aes.EncryptCbc(data, iv, padding) : aes.EncryptEcb(data, padding);
                }
                if (length % 16 != 0) throw new IllegalBlockSizeException("last block incomplete in decryption");
                try
                {
                    return cbc ? aes.DecryptCbc(data, iv, padding) : aes.DecryptEcb(data, padding);
                }
                catch (CryptographicException e)
                {
                    throw new BadPaddingException(e.Message);
                }
            }
        }
    }
}
