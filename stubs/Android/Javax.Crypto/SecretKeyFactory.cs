// Stand-in for Javax.Crypto.SecretKeyFactory (Mono.Android): derives keys from password specs.
// Knows the Bouncy Castle PKCS#12 PBE schemes "PBEWITHSHAAND{128,192,256}BITAES-CBC-BC" (SHA-1, RFC 7292
// appendix B key derivation) and "PBKDF2WithHmacSHA1".
using System;
using System.Security.Cryptography;
using System.Text;
using Javax.Crypto.Spec;

namespace Javax.Crypto
{
    public class SecretKeyFactory : Java.Lang.Object
    {
        private readonly string algorithm;

        private SecretKeyFactory(string algorithm) { this.algorithm = algorithm; }

        public static SecretKeyFactory GetInstance(string algorithm)
        {
            string a = (algorithm ?? throw new Java.Lang.NullPointerException("null algorithm name")).ToUpperInvariant();
            switch (a)
            {
                case "PBEWITHSHAAND128BITAES-CBC-BC":
                case "PBEWITHSHAAND192BITAES-CBC-BC":
                case "PBEWITHSHAAND256BITAES-CBC-BC":
                case "PBKDF2WITHHMACSHA1":
                    return new SecretKeyFactory(algorithm);
            }
            throw new Java.Security.NoSuchAlgorithmException(algorithm + " SecretKeyFactory not available");
        }

        public ISecretKey GenerateSecret(Java.Security.Spec.IKeySpec keySpec)
        {
            if (!(keySpec is PBEKeySpec pbe)) throw new Java.Security.Spec.InvalidKeySpecException("Invalid KeySpec");
            string a = algorithm.ToUpperInvariant();
            if (a == "PBKDF2WITHHMACSHA1")
            {
                byte[] pwd = Encoding.UTF8.GetBytes(pbe.GetPassword());
                byte[] key = Rfc2898DeriveBytes.Pbkdf2(pwd, pbe.GetSalt(), pbe.IterationCount, HashAlgorithmName.SHA1, pbe.KeyLength / 8);
                return new SecretKeySpec(key, algorithm);
            }
            int bits = a.Contains("128BIT") ? 128 : a.Contains("192BIT") ? 192 : 256;
            // The key holds only the derived key bytes, and no IV is derived (RFC 7292 id 2),
            // unlike the Bouncy Castle key for these schemes, which also carries a 128-bit IV.
            byte[] derived = Pkcs12Kdf(Pkcs12Password(pbe.GetPassword()), pbe.GetSalt(), pbe.IterationCount, 1, bits / 8);
            return new SecretKeySpec(derived, algorithm);
        }

        // PKCS#12 password bytes: big-endian UTF-16 with a two-byte zero terminator.
        private static byte[] Pkcs12Password(char[] password)
        {
            if (password.Length == 0) return new byte[0];
            var bytes = new byte[(password.Length + 1) * 2];
            for (int i = 0; i < password.Length; i++)
            {
                bytes[i * 2] = (byte)(password[i] >> 8);
                bytes[i * 2 + 1] = (byte)password[i];
            }
            return bytes;
        }

        // RFC 7292 appendix B.2 with SHA-1 (u = 20, v = 64); id 1 derives key material.
        private static byte[] Pkcs12Kdf(byte[] password, byte[] salt, int iterations, byte id, int n)
        {
            const int u = 20, v = 64;
            var D = new byte[v];
            for (int i = 0; i < v; i++) D[i] = id;
            byte[] S = Repeat(salt, v * ((salt.Length + v - 1) / v));
            byte[] P = Repeat(password, v * ((password.Length + v - 1) / v));
            var I = new byte[S.Length + P.Length];
            Buffer.BlockCopy(S, 0, I, 0, S.Length);
            Buffer.BlockCopy(P, 0, I, S.Length, P.Length);
            var result = new byte[n];
            int c = (n + u - 1) / u;
            var B = new byte[v];
            for (int i = 1; i <= c; i++)
            {
                var buf = new byte[D.Length + I.Length];
                Buffer.BlockCopy(D, 0, buf, 0, D.Length);
                Buffer.BlockCopy(I, 0, buf, D.Length, I.Length);
                byte[] A = SHA1.HashData(buf);
                for (int r = 1; r < iterations; r++) A = SHA1.HashData(A);
                for (int j = 0; j < v; j++) B[j] = A[j % u];
                for (int j = 0; j < I.Length / v; j++)
                {
                    int carry = 1;
                    for (int k = v - 1; k >= 0; k--)
                    {
                        int sum = (I[j * v + k] & 0xFF) + (B[k] & 0xFF) + carry;
                        I[j * v + k] = (byte)sum;
                        carry = sum >> 8;
                    }
                }
                int off = (i - 1) * u;
                Buffer.BlockCopy(A, 0, result, off, Math.Min(u, n - off));
            }
            return result;
        }

        private static byte[] Repeat(byte[] src, int length)
        {
            var r = new byte[length];
            for (int i = 0; i < length; i++) r[i] = src[i % src.Length];
            return r;
        }
    }
}
