/*
 * Keeps the scan settings, saves them as XML to pathBase/Scansioni/ScansioneAttiva.xml, and loads
 * them back. Fields marked XmlIgnore hold runtime state, such as the current tasks, views, row and
 * column lists and in-progress flags, and none of it is saved. caricaScansione reads the file at
 * startup, and salvaNuovaScansione rewrites it from the current object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using static Base.Scansione;
using Android.Graphics;
using Android.Content;
using System.IO;
using Android.Util;
using Android.App;
using Android.Widget;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;

namespace Base
{
    /// <summary>
    /// XmlSerializer writes and reads back only the public fields without XmlIgnore, so after a
    /// load every ignored field starts from its initializer.
    /// </summary>
    [Serializable]
    public class ScanParameters
    {
        public TipoScansione tipo = TipoScansione.SingleTouch;
        public bool manuale = false;
        [XmlIgnore]
        public ScansioneTask attualmenteScansionata;
        [XmlIgnore]
        public ScansioneTaskM attualmenteScansionataM;
        
        [XmlIgnore]
        public SelezioneAPuntamentoTask selezioneOculare;

        public EffettoOculare oculare = EffettoOculare.CompletamentoBordo;
        public int sizeOfPointer = 50;

        public bool colonne = false;

        public bool effettoAttesa = false;

        public bool leggiContenuto = false;
        public bool ingrandisciCella = false;
        public bool riempiSfondo = false;
        public int timescanMs = 0;
        public Android.Graphics.Color coloreScan = Android.Graphics.Color.Red;
        public Android.Graphics.Color coloreSel = Android.Graphics.Color.Green;
        public bool blocchiAttivati = false;
        public int numeroBlocchi = 1;
        /// <summary>
        /// Unlike scanViews and righeColonne, the sensor list is saved with the settings.
        /// </summary>
        public List<Sensore> sensori = new List<Sensore>();
        [XmlIgnore]
        public List<ScanView> scanViews = new List<ScanView>();
        [XmlIgnore]
        public List<List<CellaView>> righeColonne = new List<List<CellaView>>();

        [XmlIgnore]
        public ScanView attualmenteSelezionataHovered = null;

        [XmlIgnore]
        public bool touchDisabled = false;

        [XmlIgnore]
        public bool scansionandoInternoBlocco = false, scansionandoInternoRiga = false, scansionandoInternoRigaABlocchi = false, scansionandoInternoBloccoRiga = false;

        [XmlIgnore]
        public List<int> storicoIdColonneGIU = new List<int>(), storicoIdColonneSU = new List<int>();
        [XmlIgnore]
        public bool scansionandoInternoBloccoM = false, scansionandoInternoRigaM = false, scansionandoInternoRigaABlocchiM = false, scansionandoInternoBloccoRigaM = false;

        /// <summary>
        /// Returns a default ScanParameters in two cases: when the file does not exist, and when
        /// deserialization throws, because the catch swallows every exception.
        /// </summary>
        public static ScanParameters caricaScansione()
        {
            Java.IO.File gpxfile = new Java.IO.File(GrigliaUtils.pathBase + "/Scansioni");
            // Mkdirs ensures the Scansioni folder exists before the file check and before any
            // later save.
            gpxfile.Mkdirs();
            if (System.IO.File.Exists(gpxfile.Path + "/ScansioneAttiva.xml"))
            {
                try
                {
                    var reader = new XmlSerializer(typeof(Base.ScanParameters));
                    var file = new StreamReader(gpxfile.Path + "/ScansioneAttiva.xml");
                    Base.ScanParameters r = (Base.ScanParameters)reader.Deserialize(file);
                    file.Close();
                    return r;


                }
                catch
                {
                    return new Base.ScanParameters();
                }
            }
            else
                return new Base.ScanParameters();



        }
        
        /// <summary>
        /// Replaces any saved settings with this object's persisted fields.
        /// </summary>
        public void salvaNuovaScansione()
        {
            Java.IO.File gpxfile = new Java.IO.File(GrigliaUtils.pathBase + "/Scansioni");
            gpxfile.Mkdirs();
            // The old file is deleted first, although FileMode.Create below would also truncate
            // it.
            if (System.IO.File.Exists(gpxfile.Path + "/ScansioneAttiva.xml"))
                System.IO.File.Delete(gpxfile.Path + "/ScansioneAttiva.xml");
            var writer = new XmlSerializer(typeof(Base.ScanParameters));
            var file = new FileStream(gpxfile.Path + "/ScansioneAttiva.xml", FileMode.Create, FileAccess.ReadWrite);
            // Flush and Close follow so the XML is fully written before the stream is released.
            writer.Serialize(file, this);
            file.Flush();
            file.Close();
        }


    }
}
