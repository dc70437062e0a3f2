/*
 * Configurazione holds the app settings as public fields and stores them as XML in config.xml
 * under GrigliaUtils.pathBase. Salva serializes this instance to that file. Carica reads the file
 * back into a temporary instance and copies its fields into this one. getIndiceStrutturaAttiva
 * maps the active structure name to its position in DialogUtils.nomiStrutture.
 */
using Java.IO;
using System.IO;
using System.Xml.Serialization;

namespace Base
{
    [System.Serializable]
    public class Configurazione : Java.Lang.Object
    {
        public string user = "";
        public bool requestPassword = true;
        public string pass = "admin";
        public string strutturaAttiva = "Bisogni";

        public bool autoEsecuzione = true;

        public string ttsDefaultPackage = "";

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild an instance in Carica.
        /// </summary>
        public Configurazione()
        {

        }

        public Configurazione(string pass)
        {
        }

        /// <summary>
        /// Salva la configurazione nel corrispettivo file XML in storage
        /// </summary>
        public void Salva()
        {
            Java.IO.File file = new Java.IO.File(GrigliaUtils.pathBase);

            // Any earlier file is deleted first, so config.xml ends up holding only this
            // serialization.
            if (System.IO.File.Exists(file.Path + "/config.xml"))
                System.IO.File.Delete(file.Path + "/config.xml");

            XmlSerializer serializer = new XmlSerializer(typeof(Configurazione));
            FileStream stream = new FileStream(file.Path + "/config.xml", FileMode.Create, FileAccess.ReadWrite);
            serializer.Serialize(stream, this);
            stream.Flush();
            stream.Close();
        }

        /// <summary>
        /// Carica la configurazione dal relativo file XML in storage e la pone nell'istanza corrente
        /// </summary>
        public void Carica()
        {
            Java.IO.File file = new Java.IO.File(GrigliaUtils.pathBase);

            if (System.IO.File.Exists(file.Path + "/config.xml"))
            {
                // If reading or parsing fails, the error is swallowed before any field is copied,
                // so the current values stay in place.
                try
                {
                    Configurazione temp;

                    XmlSerializer mySerializer = new XmlSerializer(typeof(Configurazione));
                    StreamReader myFileStream = new StreamReader(file.Path + "/config.xml");
                    // Copying from a temporary object keeps every existing reference to this
                    // instance valid.
                    temp = (Configurazione)mySerializer.Deserialize(myFileStream);
                    this.pass = temp.pass;
                    this.requestPassword = temp.requestPassword;
                    this.strutturaAttiva = temp.strutturaAttiva;
                    this.autoEsecuzione = temp.autoEsecuzione;
                    this.user = temp.user;
                    this.ttsDefaultPackage = temp.ttsDefaultPackage;
                    myFileStream.Close();
                }
                catch
                {

                }
            }
        }

        public int getIndiceStrutturaAttiva()
        {
            // Returns the first index whose name equals strutturaAttiva, or -1 if there is no
            // match. For example, with ["A","Bisogni"] and the default value, the result is 1.
            for (int i = 0; i < DialogUtils.nomiStrutture.Count; i++)
            {
                if(DialogUtils.nomiStrutture[i]==strutturaAttiva)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
