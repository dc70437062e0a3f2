using System;
using System.IO;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Path = Android.Graphics.Path;

namespace Base
{
    /// <summary>
    /// Stile (forma) di una cella: forma, colori del riempimento e del bordo, effetto di sfondo.
    /// Gli stili di una struttura sono salvati in &lt;pathStrutture&gt;/Stili/&lt;ID&gt;.dsty.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Rounded))]
    [XmlInclude(typeof(Oval))]
    [XmlInclude(typeof(Polygon))]
    [XmlInclude(typeof(Arrow))]
    [XmlInclude(typeof(Comics))]
    [XmlInclude(typeof(Heart))]
    [XmlInclude(typeof(Folder))]
    [XmlInclude(typeof(Star))]
    public abstract class Shape
    {
        public int ID = -1;
        public string name = "";
        public ShareInfo ShareInfo;

        /// <summary>Variante della forma all'interno della sua categoria (0..GetMaxType()).</summary>
        public int type = 0;

        /// <summary>Effetto di sfondo: 0 pieno, 1 sfumato orizzontale, 2 sfumato verticale, 3 rilievo.</summary>
        public int effect = 0;

        /// <summary>Spessore del bordo.</summary>
        public int thickEdge = 2;

        /// <summary>Se vero la forma occupa tutta la cella, altrimenti resta quadrata e centrata.</summary>
        public bool stretched = true;

        /// <summary>Colore del bordo, del riempimento e secondo colore dell'effetto di sfondo.</summary>
        [XmlIgnore]
        public Color bordo = Color.Black, interno = Color.White, esterno = Color.White;

        /// <summary>Rapporto tra le dimensioni dello schermo e quelle di riferimento.</summary>
        [XmlIgnore]
        public float rapportoDimensioni = 1f;

        /// <summary>Percorso della forma disegnata per ultima.</summary>
        [XmlIgnore]
        public Path pinterno = new Path();

        /// <summary>Colore di riempimento (ARGB) come salvato su file.</summary>
        public int argb_color1
        {
            get { return interno.ToArgb(); }
            set { interno = new Color(value); }
        }

        /// <summary>Secondo colore dell'effetto (ARGB) come salvato su file.</summary>
        public int argb_color2
        {
            get { return esterno.ToArgb(); }
            set { esterno = new Color(value); }
        }

        /// <summary>Colore del bordo (ARGB) come salvato su file.</summary>
        public int argb_color3
        {
            get { return bordo.ToArgb(); }
            set { bordo = new Color(value); }
        }

        protected Shape()
        {
        }

        protected Shape(int type)
        {
            this.type = type;
        }

        /// <summary>Categoria della forma (indice nell'elenco delle forme dell'editor di stili).</summary>
        public abstract int GetCategoryIdentifier();

        /// <summary>Numero massimo di variante per questa categoria.</summary>
        public abstract int GetMaxType();

        /// <summary>Costruisce nel percorso il contorno della forma dentro il rettangolo dato.</summary>
        protected abstract void CreaForma(Path path, RectF r);

        /// <summary>Chiude nel percorso un contorno di vertici punti attorno al centro del rettangolo, dal primo in alto
        /// e a passi uguali, ciascuno a raggio(i) volte la larghezza e l'altezza del rettangolo dal centro.</summary>
        protected static void CreaVertici(Path path, RectF r, int vertici, Func<int, float> raggio)
        {
            float cx = r.CenterX(), cy = r.CenterY();
            for (int i = 0; i < vertici; i++)
            {
                double angolo = -Math.PI / 2 + i * 2 * Math.PI / vertici;
                float x = cx + (float)Math.Cos(angolo) * r.Width() * raggio(i);
                float y = cy + (float)Math.Sin(angolo) * r.Height() * raggio(i);
                if (i == 0)
                    path.MoveTo(x, y);
                else
                    path.LineTo(x, y);
            }
            path.Close();
        }

        /// <summary>
        /// Disegna la forma su canvas e, se richiesto, l'immagine dentro la forma.
        /// </summary>
        /// <returns>Il rettangolo disponibile per i contenuti (immagine e testo).</returns>
        public RectF disegnaStile(int width, int height, Canvas canvas, string pathImmagine, bool riempiForma, bool mantieniProporzioni)
        {
            float spessore = thickEdge * rapportoDimensioni;
            if (thickEdge > 0 && spessore < 1)
                spessore = 1;

            RectF area = new RectF(spessore / 2f, spessore / 2f, width - spessore / 2f, height - spessore / 2f);
            if (!stretched)
            {
                float lato = Math.Min(area.Width(), area.Height());
                float cx = area.CenterX(), cy = area.CenterY();
                area = new RectF(cx - lato / 2f, cy - lato / 2f, cx + lato / 2f, cy + lato / 2f);
            }

            if (pinterno == null)
                pinterno = new Path();
            pinterno.Reset();
            CreaForma(pinterno, area);

            using (Paint riempi = new Paint())
            {
                riempi.AntiAlias = true;
                riempi.SetStyle(Paint.Style.Fill);
                riempi.Color = interno;
                switch (effect)
                {
                    case 1:
                        riempi.SetShader(new LinearGradient(area.Left, 0, area.Right, 0, interno, esterno, Shader.TileMode.Clamp));
                        break;
                    case 2:
                        riempi.SetShader(new LinearGradient(0, area.Top, 0, area.Bottom, interno, esterno, Shader.TileMode.Clamp));
                        break;
                    case 3:
                        float raggio = Math.Max(1f, Math.Max(area.Width(), area.Height()) / 2f);
                        riempi.SetShader(new RadialGradient(area.CenterX(), area.CenterY(), raggio, interno, esterno, Shader.TileMode.Clamp));
                        break;
                }
                canvas.DrawPath(pinterno, riempi);
            }

            if (riempiForma && !string.IsNullOrEmpty(pathImmagine) && File.Exists(pathImmagine))
            {
                using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(pathImmagine, (int)area.Width(), (int)area.Height()))
                {
                    if (b != null)
                    {
                        RectF dest = area;
                        if (mantieniProporzioni && b.Width > 0 && b.Height > 0)
                        {
                            float ratio = Math.Max(area.Width() / b.Width, area.Height() / b.Height);
                            float w = b.Width * ratio, h = b.Height * ratio;
                            dest = new RectF(area.CenterX() - w / 2f, area.CenterY() - h / 2f, area.CenterX() + w / 2f, area.CenterY() + h / 2f);
                        }
                        canvas.Save();
                        canvas.ClipPath(pinterno);
                        canvas.DrawBitmap(b, null, dest, null);
                        canvas.Restore();
                    }
                }
            }

            if (thickEdge > 0)
            {
                using (Paint contorno = new Paint())
                {
                    contorno.AntiAlias = true;
                    contorno.SetStyle(Paint.Style.Stroke);
                    contorno.StrokeWidth = spessore;
                    contorno.Color = bordo;
                    canvas.DrawPath(pinterno, contorno);
                }
            }

            return AreaContenuti(area, spessore);
        }

        /// <summary>Rettangolo interno alla forma riservato ai contenuti.</summary>
        private RectF AreaContenuti(RectF area, float spessore)
        {
            float margine = spessore + Math.Min(area.Width(), area.Height()) * 0.05f;
            return new RectF(area.Left + margine, area.Top + margine, area.Right - margine, area.Bottom - margine);
        }

        /// <summary>
        /// Salva lo stile nella cartella Stili della struttura attuale con un nuovo ID.
        /// </summary>
        public void Salva(string name)
        {
            this.name = name;
            this.ID = ++DialogUtils.lastID;
            if (ShareInfo == null)
            {
                ShareInfo = new ShareInfo();
                ShareInfo.Created(DateTime.Now);
            }
            Directory.CreateDirectory(GrigliaUtils.pathStrutture + "/Stili");
            CryptedSerializator.Serialize<Shape>(GrigliaUtils.pathStrutture + "/Stili/" + ID + ".dsty", this);
        }

        /// <summary>
        /// Sovrascrive lo stile salvato con lo stesso ID.
        /// </summary>
        public void Sovrascrivi(Activity ctx, string name)
        {
            this.name = name;
            if (ShareInfo == null)
            {
                ShareInfo = new ShareInfo();
                ShareInfo.Created(DateTime.Now);
            }
            else
                ShareInfo.Edited();
            Directory.CreateDirectory(GrigliaUtils.pathStrutture + "/Stili");
            CryptedSerializator.Serialize<Shape>(GrigliaUtils.pathStrutture + "/Stili/" + ID + ".dsty", this);
        }

        /// <summary>
        /// Salva lo stile nel file indicato.
        /// </summary>
        public void SalvaIn(Context ctx, string path, string name)
        {
            this.name = name;
            CryptedSerializator.Serialize<Shape>(path, this);
        }

        /// <summary>
        /// Carica uno stile salvato; null se il file manca o non è valido.
        /// </summary>
        public static Shape Carica(string filePath)
        {
            if (!File.Exists(filePath))
                return null;
            return CryptedSerializator.Deserialize<Shape>(filePath);
        }

        /// <summary>
        /// Carica uno stile salvato in XML in chiaro (versioni precedenti); null se non valido.
        /// </summary>
        public static Shape CaricaOldXml(string filePath)
        {
            try
            {
                using (StreamReader reader = new StreamReader(filePath))
                    return (Shape)new XmlSerializer(typeof(Shape)).Deserialize(reader);
            }
            catch
            {
                return null;
            }
        }

        public Shape Clone()
        {
            Shape copia = (Shape)MemberwiseClone();
            copia.pinterno = new Path();
            return copia;
        }

        public override bool Equals(object obj)
        {
            Shape altro = obj as Shape;
            if (altro == null)
                return false;
            return altro.GetCategoryIdentifier() == GetCategoryIdentifier() && altro.type == type && altro.effect == effect
                && altro.thickEdge == thickEdge && altro.stretched == stretched
                && altro.interno == interno && altro.esterno == esterno && altro.bordo == bordo;
        }

        public override int GetHashCode()
        {
            return GetCategoryIdentifier() * 31 + type;
        }
    }
}
