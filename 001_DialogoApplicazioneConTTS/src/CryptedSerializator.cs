/*
 * Saves objects of any XML-serializable type to a file as AES-encrypted XML and loads them back,
 * with overloads that take extra known types for derived members. Every call builds a new provider
 * through Get_Provider, whose key and IV come from CreateKey and CreateIV. Both are computed from
 * constants alone, so a file written by Serialize can be read by Deserialize on a later run.
 * Errors never reach the caller: saving fails silently and loading returns default(T).
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Security.Cryptography;

namespace Base
{
    public class CryptedSerializator
    {
        public static void Serialize<T>(string pathFile, T obj, Type[] extraTypes)
        {
            // Any exception here is swallowed, such as an unwritable path or a type XmlSerializer
            // rejects, so the caller gets no sign that nothing was saved.
            try
            {
                AesCryptoServiceProvider provider = Get_Provider(pathFile);

                // FileMode.Create truncates an existing file. The usings dispose in reverse order,
                // so the CryptoStream closes first and writes its last padded block before the
                // FileStream closes.
                using (FileStream fs = new FileStream(pathFile, FileMode.Create, FileAccess.ReadWrite))
                using (ICryptoTransform transform = provider.CreateEncryptor(provider.Key, provider.IV))
                using (CryptoStream cs = new CryptoStream(fs, transform, CryptoStreamMode.Write))
                {
                    XmlSerializer serializer;
                    // A null extraTypes falls back to the plain constructor, which knows only T
                    // and the types it declares.
                    if (extraTypes == null) serializer = new XmlSerializer(typeof(T));
                    else
                        serializer = new XmlSerializer(typeof(T), extraTypes);

                    serializer.Serialize(cs, obj);
                }
            }
            catch { }
        }

        public static void Serialize<T>(string pathFile, T obj)
        {
            try
            {
                AesCryptoServiceProvider provider = Get_Provider(pathFile);

                using (FileStream fs = new FileStream(pathFile, FileMode.Create, FileAccess.ReadWrite))
                using (ICryptoTransform transform = provider.CreateEncryptor(provider.Key, provider.IV))
                using (CryptoStream cs = new CryptoStream(fs, transform, CryptoStreamMode.Write))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(cs, obj);
                }
            }
            catch { }
        }

        /// <summary>
        /// Pass the same extra types that were used when saving, or elements of derived types
        /// cannot be read and the call returns default(T).
        /// </summary>
        public static T Deserialize<T>(string pathFile, Type[] extraTypes)
        {
            try
            {
                AesCryptoServiceProvider provider = Get_Provider(pathFile);

                using (FileStream fs = new FileStream(pathFile, FileMode.Open, FileAccess.Read))
            using (ICryptoTransform transform = provider.CreateDecryptor(provider.Key, provider.IV))
                using (CryptoStream cs = new CryptoStream(fs, transform, CryptoStreamMode.Read))
                {
                    XmlSerializer serializer;
                    if (extraTypes == null) serializer = new XmlSerializer(typeof(T));
                    else
                        serializer = new XmlSerializer(typeof(T), extraTypes);

                    return (T)serializer.Deserialize(cs);
                }
            }
            catch (Exception)
            {
                // A missing file, a wrong key, bad padding or XML that does not fit T all end
                // here. default(T) is null for reference types, so callers must check for it.
                return default(T);
            }
        }

        /// <summary>
        /// Same path as the overload above, without extra types.
        /// </summary>
        public static T Deserialize<T>(string pathFile)
        {
            try
            {
                AesCryptoServiceProvider provider = Get_Provider(pathFile);

                using (FileStream fs = new FileStream(pathFile, FileMode.Open, FileAccess.Read))
                using (ICryptoTransform transform = provider.CreateDecryptor(provider.Key, provider.IV))
                using (CryptoStream cs = new CryptoStream(fs, transform, CryptoStreamMode.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    return (T)serializer.Deserialize(cs);
                }
            }
            catch
            {
                return default(T);
            }
        }


        /// <summary>
        /// CBC with PKCS7 padding fills the plaintext out to whole 16-byte blocks, so every
        /// encrypted file is a multiple of 16 bytes long.
        /// </summary>
        static AesCryptoServiceProvider Get_Provider(string pathFile)
        {
            AesCryptoServiceProvider provider = new AesCryptoServiceProvider();
            provider.Key = CreateKey();
            provider.IV = CreateIV();
            provider.Mode = CipherMode.CBC;
            provider.Padding = PaddingMode.PKCS7;

            return provider;
        }

        /// <summary>
        /// Builds the 32-byte key for AES-256 with no inputs or state. Each of 16 loop passes
        /// writes one pair of bytes, from a sine and a cosine of an angle that steps by 2π/16, so
        /// the result is the same on every run.
        /// </summary>
        static byte[] CreateKey()
        {
            int size = 32;
            byte[] pointArray = new byte[size];

            int N = 16;
            float symbolSize = 4;

            int thickness = (int)Math.Round(symbolSize);

            // Both divisions are done on ints before the conversion to float, so any fraction is
            // dropped.
            float margin = (500 - thickness - 8) / 2;
            float padding = (500 - thickness - 8) / 2;

            int half = (int)(Math.Round(thickness / 2.0f, MidpointRounding.AwayFromZero));

            double unit = (Math.PI * 2f) / (N * 2f);
            float innerRadius = margin;
            float outerRadius = padding;

            float innerRadius_ = innerRadius;
            float outerRadius_ = outerRadius;

            float innerRadiusMax = innerRadius;
            float outerRadiusMax = outerRadius;

            int innerRadius__ = (int)(innerRadiusMax * 0.50);
            int outerRadius__ = (int)(outerRadiusMax * 0.50);

            for (int i = 0; i < N * 2; i = i + 2)
            {

                // Both radii toggle between the full value and half of it on each pass. They start
                // at the maximum, so the first pass uses the halved value.
                innerRadius_ = (innerRadius_ == innerRadiusMax) ? innerRadius__ : innerRadiusMax;
                outerRadius_ = (outerRadius_ == outerRadiusMax) ? outerRadius__ : outerRadiusMax;

                // The (int) cast truncates each product toward zero before it is subtracted.
                pointArray[i] = (byte)((margin + 4f + half) - (int)(innerRadius_ * Math.Sin(unit * i)));
                pointArray[i + 1] = (byte)((padding + 4f + half) - (int)(outerRadius_ * Math.Cos(unit * i)));
            }

            return pointArray;
        }

        /// <summary>
        /// The 16-byte IV matches the AES block size and is a fixed sequence counting up from 1, so
        /// it is the same for every file.
        /// </summary>
        static byte[] CreateIV()
        {
            int size = 16;
            byte[] pointArray = new byte[size];

            for (int i = 0; i < pointArray.Length; i++)
                pointArray[i] = Convert.ToByte(i + 1);

            return pointArray;

        }
    }
}
