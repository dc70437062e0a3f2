using System;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Content.PM;
using Java.Util.Zip;

namespace Base
{
    /// <summary>
    /// Controlli di licenza e di integrità del pacchetto installato, e sale delle impostazioni cifrate.
    /// I controlli confrontano il pacchetto installato con i valori attesi e rifiutano in ogni altro caso.
    /// </summary>
    public class SecurityController
    {
        /// <summary>
        /// Sale per la derivazione della chiave delle impostazioni cifrate (SettingsOb).
        /// Il sale della versione pubblicata non fa parte del repository: questo è derivato dal nome dell'applicazione.
        /// </summary>
        public static byte[] Salt = Encoding.UTF8.GetBytes("Dialogo.Settings.Salt");

        /// <summary>Verifica che l'applicazione non sia compilata in modalità debug.</summary>
        public ControlloDebug DebController = new ControlloDebug();

        /// <summary>Verifica il CRC del codice (classes.dex) del pacchetto installato.</summary>
        public ControlloCrc CrcController = new ControlloCrc();

        /// <summary>Verifica la firma del pacchetto installato.</summary>
        public ControlloFirma SignController = new ControlloFirma();

        public SecurityController()
        {
        }

        /// <summary>
        /// Codice dell'utente registrato: il seriale, o l'identificativo utente se non c'è un seriale.
        /// </summary>
        public static string GetK(Context ctx, Settings settings)
        {
            string k = settings.GetString("serial", "");
            if (string.IsNullOrEmpty(k))
                k = settings.GetString("uid", "");
            return k;
        }

        /// <summary>
        /// Codice di autenticazione inviato al server di licenza: impronta SHA-256 di dispositivo e seriale (o uid).
        /// </summary>
        public static string GetAuthenticationCode(string deviceId, string serialOrUid)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes((deviceId ?? "") + "|" + (serialOrUid ?? "")));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        public class ControlloDebug
        {
            /// <summary>Vero solo se il pacchetto installato non è debuggable.</summary>
            public bool isNotDebuggable(Context ctx)
            {
                try
                {
                    return (ctx.ApplicationInfo.Flags & ApplicationInfoFlags.Debuggable) == 0;
                }
                catch
                {
                    return false;
                }
            }
        }

        public class ControlloCrc
        {
            /// <summary>Vero solo se il CRC di classes.dex del pacchetto installato è quello atteso.</summary>
            public bool isVerified(Context ctx, long crc)
            {
                try
                {
                    ZipFile pacchetto = new ZipFile(ctx.ApplicationInfo.SourceDir);
                    try
                    {
                        ZipEntry dex = pacchetto.GetEntry("classes.dex");
                        return dex != null && dex.Crc == crc;
                    }
                    finally
                    {
                        pacchetto.Close();
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        public class ControlloFirma
        {
            /// <summary>Vero solo se una firma del pacchetto installato ha l'impronta attesa.</summary>
            public bool isSign(Context ctx, long sign)
            {
                try
                {
                    PackageInfo info = ctx.PackageManager.GetPackageInfo(ctx.PackageName, PackageInfoFlags.Signatures);
                    if (info == null || info.Signatures == null)
                        return false;
                    foreach (Signature firma in info.Signatures)
                    {
                        // impronta come Signature.hashCode() di Java (Arrays.hashCode sui byte della firma)
                        int h = 1;
                        foreach (byte b in firma.ToByteArray())
                            h = 31 * h + (sbyte)b;
                        if (h == sign)
                            return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
