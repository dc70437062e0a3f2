/*
 * Converts a cell view to and from a serializable cell that holds text, image and style in three
 * nested parts. The constructor copies the view's fields into Text, CellImage and CellStyle.
 * SerializableCellaToCella and CopyTo first let the base Cell handle the common fields, then
 * Contenuti writes these contents back onto the view. Image names are stored bare and rebuilt
 * under the grid's Immagini folder on the way back, unless the copy is temporary. A style is
 * stored either as a shared style ID or, when the ID is -1, as the cell's own shape.
 */
using System;
using Android.Content;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Cella con contenuti propri: testo e formattazione, immagine e stile.
    /// </summary>
    [Serializable]
    public class GenericCell : Cell
    {
        /// <summary>Immagine della cella.</summary>
        [Serializable]
        public class CellImage
        {
            /// <summary>Nome del file nella cartella Immagini della griglia (percorso completo nelle copie temporanee).</summary>
            public string Name = "";
            public bool fill = false;
            public bool keepProportions = false;
            public bool notAnimated = false;
        }

        /// <summary>Stile della cella.</summary>
        [Serializable]
        public class CellStyle
        {
            /// <summary>ID dello stile della struttura collegato, -1 se la cella ha una forma propria.</summary>
            public int ID = -1;
            /// <summary>Forma propria della cella (solo se ID vale -1).</summary>
            public Shape shape;
            /// <summary>L'immagine riempie la forma.</summary>
            public bool fillShape = false;
        }

        /// <summary>
        /// Contenuti replaces any of these three parts that is null before reading from it.
        /// </summary>
        public Text text = new Text();
        public CellImage image = new CellImage();
        public CellStyle style = new CellStyle();
        public bool writeOnBench = true;

        public GenericCell()
            : base()
        {
        }

        public GenericCell(CellaView cellaView)
            : this(cellaView, false)
        {
        }

        /// <param name="tmp">vero per le copie temporanee: l'immagine resta col suo percorso completo.</param>
        public GenericCell(CellaView cellaView, bool tmp)
            : base(cellaView)
        {
            text = new Text();
            text.textContent = cellaView.testo;
            text.vertical = cellaView.verticale;
            text.fontName = cellaView.Xml_tipoFont;
            text.fontSize = cellaView.Xml_sizeFont;
            // The colour is stored as a packed ARGB int and rebuilt with new Color in Contenuti.
            text.argb_fontColor = cellaView.textColor.ToArgb();
            text.overImage = cellaView.SovraImpressa;
            text.position = cellaView.posizioneTesto;
            text.strikeout = cellaView.barrato;
            text.bold = cellaView.bold;
            text.italic = cellaView.italic;
            text.underline = cellaView.underline;

            image = new CellImage();
            // A saved cell keeps only the file name, so /x/Immagini/a.png becomes a.png; a
            // temporary copy keeps the full path. An empty path leaves Name as "".
            if (!String.IsNullOrEmpty(cellaView.pathImmagine))
                image.Name = tmp ? cellaView.pathImmagine : System.IO.Path.GetFileName(cellaView.pathImmagine);
            image.fill = cellaView.riempiContenuti;
            image.keepProportions = cellaView.mantieniProporzioni;
            image.notAnimated = cellaView.notAnimate;

            style = new CellStyle();
            style.ID = cellaView.stilePredefinito;
            // A linked style is stored by its ID alone; the shape object is kept only for a cell
            // with its own shape.
            if (style.ID == -1)
                style.shape = cellaView.stile;
            style.fillShape = cellaView.riempiForma;

            writeOnBench = cellaView.scrittura_banco;
        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            // The base builds the view with the common cell fields, and Contenuti then lays this
            // cell's contents over it.
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            return Contenuti(cv, nomeGriglia);
        }

        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            return Contenuti(cv, nomeGriglia);
        }

        private CellaView Contenuti(CellaView cv, string nomeGriglia)
        {
            if (text == null)
                text = new Text();
            // A null text content becomes an empty string on the view.
            cv.testo = text.textContent ?? "";
            cv.verticale = text.vertical;
            cv.Xml_tipoFont = text.fontName;
            cv.Xml_sizeFont = text.fontSize;
            cv.textColor = new Color(text.argb_fontColor);
            cv.SovraImpressa = text.overImage;
            cv.posizioneTesto = text.position;
            cv.barrato = text.strikeout;
            cv.bold = text.bold;
            cv.italic = text.italic;
            cv.underline = text.underline;

            if (image == null)
                image = new CellImage();
            // For grid G and image a.png, the path becomes pathStrutture +
            // "/Griglie/G/Immagini/a.png".
            if (String.IsNullOrEmpty(image.Name))
                cv.pathImmagine = "";
            else
                cv.pathImmagine = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Immagini/" + image.Name;
            cv.riempiContenuti = image.fill;
            cv.mantieniProporzioni = image.keepProportions;
            cv.notAnimate = image.notAnimated;

            if (style == null)
                style = new CellStyle();
            cv.stilePredefinito = style.ID;
            // When the ID is -1 and a shape is present, the own shape is used. Otherwise the style
            // is looked up by ID, and a null result leaves the view's current style in place.
            if (style.ID == -1 && style.shape != null)
                cv.stile = style.shape;
            else
                cv.stile = DialogUtils.getStileById(style.ID) ?? cv.stile;
            cv.riempiForma = style.fillShape;

            cv.scrittura_banco = writeOnBench;
            return cv;
        }
    }
}
