/*
 * Converts cell models to and from CellaView instances so the models can be stored and views
 * rebuilt from them. Cell's constructor copies a view's ID, flags, ShareInfo and corner
 * coordinates. SerializableCellaToCella builds a new view from the model, and CopyTo writes the
 * model onto an existing view. Each override calls its base first and then adds its own fields and
 * sets tipo, so the most derived class decides the view's type. SheetBench adds text formatting
 * and a background colour. MediaBench derives from WorkBench and has neither. Normal stores its
 * commands on the view as lists of strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Android.Content;
using Android.Graphics;

namespace Base
{
    public class MediaBench : WorkBench
    {
        public MediaBench() : base()
        {

        }
        public MediaBench(CellaView cellaView) : base(cellaView)
        {

        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            // Set after the base call so it overrides anything the base chain wrote; the same
            // value is set in CopyTo so new and refreshed views agree.
            cv.tipo = TipoCella.BancoMultimedia;
            cv.LongClickable = false;
            return cv;
        }
        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            cv.tipo = TipoCella.BancoMultimedia;
            cv.LongClickable = false;
            return cv;
        }
    }

    public class CalcBench : SheetBench
    {
        public CalcBench()
            : base()
        {

        }
        public CalcBench(CellaView cellaView)
            : base(cellaView)
        {

        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            cv.tipo = TipoCella.BancoCalcoli;
            return cv;
        }
        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            cv.tipo = TipoCella.BancoCalcoli;
            return cv;
        }
    }

    [Serializable]
    public class SheetBench : WorkBench
    {
        /// <summary>
        /// Null after the parameterless constructor. SerializableCellaToCella substitutes a default
        /// Text, but CopyTo reads it without a check, so it must be set before CopyTo.
        /// </summary>
        public Text text;

        /// <summary>
        /// Packed ARGB integer, white unless the view constructor replaces it; it is turned back
        /// into a Color with new Color(backgroundColor).
        /// </summary>
        public int backgroundColor = Color.White.ToArgb();

        public SheetBench()
            : base()
        {

        }
        public SheetBench(CellaView cellaView)
            : base(cellaView)
        {
            text = new Text();
            text.vertical = cellaView.verticale;
            text.textContent = cellaView.testo;
            text.fontName = cellaView.Xml_tipoFont;
            text.fontSize = cellaView.Xml_sizeFont;
            text.argb_fontColor = cellaView.textColor.ToArgb();
            text.overImage = cellaView.SovraImpressa;
            text.position = cellaView.posizioneTesto;
            text.strikeout = cellaView.barrato;
            text.bold = cellaView.bold;
            text.italic = cellaView.italic;
            text.underline = cellaView.underline;

            // The cast to int yields the packed ARGB value, which keeps the colour storable as a
            // plain number.
            backgroundColor = (int)cellaView.coloreSfondoBanco;
        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            // Lets a model that lacks text still produce a view, with Text's default formatting.
            if (text == null)
                text = new Text();
            cv.verticale = text.vertical;
            cv.testo = text.textContent;
            cv.Xml_tipoFont = text.fontName;
            cv.Xml_sizeFont = text.fontSize;
            cv.textColor = new Color(text.argb_fontColor);
            cv.SovraImpressa = text.overImage;
            cv.posizioneTesto = text.position;
            cv.barrato = text.strikeout;
            cv.bold = text.bold;
            cv.italic = text.italic;
            cv.underline = text.underline;
            // Keeps any style the base left on the view and falls back to Rounded(0) only when
            // there is none. stilePredefinito is reset to -1 on every call.
            if (cv.stile == null)
                cv.stile = new Rounded(0);
            cv.stilePredefinito = -1;

            cv.coloreSfondoBanco = new Color(backgroundColor);
            return cv;
        }
        /// <summary>
        /// Unlike SerializableCellaToCella, this leaves stile and stilePredefinito as they are on
        /// cv and does not guard against a null text.
        /// </summary>
        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            cv.verticale = text.vertical;
            cv.testo = text.textContent;
            cv.Xml_tipoFont = text.fontName;
            cv.Xml_sizeFont = text.fontSize;
            cv.textColor = new Color(text.argb_fontColor);
            cv.SovraImpressa = text.overImage;
            cv.posizioneTesto = text.position;
            cv.barrato = text.strikeout;
            cv.bold = text.bold;
            cv.italic = text.italic;
            cv.underline = text.underline;

            cv.coloreSfondoBanco = new Color(backgroundColor);
            return cv;
        }


    }

    public class SymbolBench : SheetBench
    {
        public SymbolBench()
            : base()
        {

        }
        public SymbolBench(CellaView cellaView)
            : base(cellaView)
        {

        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            cv.tipo = TipoCella.BancoSimboli;
            return cv;
        }
        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            cv.tipo = TipoCella.BancoSimboli;
            return cv;
        }

    }

    [Serializable]
    public class TextBench : SheetBench
    {
        public TextBench()
            : base()
        {

        }
        public TextBench(CellaView cellaView)
            : base(cellaView)
        {

        }

        public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
        {
            CellaView cv = base.SerializableCellaToCella(ctx, nomeGriglia);
            cv.tipo = TipoCella.BancoTesto;
            return cv;
        }
        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            cv.tipo = TipoCella.BancoTesto;
            return cv;
        }
    }

    public class WorkBench : Cell
    {
        public WorkBench()
            : base()
        {

        }
        public WorkBench(CellaView cellaView)
            : base(cellaView)
        {

        }

        public override CellaView CopyTo(CellaView cv, string nomeGriglia)
        {
            return base.CopyTo(cv, nomeGriglia);
        }
    }

    [Serializable]
    public class Cell : Java.Lang.Object
    {
        /// <summary>
        /// -1 until the view constructor copies the real ID.
        /// </summary>
        public int ID = -1;
        public bool selectable = true;
        public bool hidden = false;
        public bool scannable = true;

        [XmlIgnore]
        protected char[] separatore = { '/' };

        public Index First;

        public Index Last;

        public ShareInfo ShareInfo;

        public Cell()
        {

        }

        /// <summary>
        /// Has a side effect on the source view: a missing ShareInfo is created and stamped with
        /// the current time, and that same instance is then held by both the view and the model.
        /// </summary>
        public Cell(CellaView cellaView)
        {
            ID = cellaView.ID;
            selectable = cellaView.selezionabile;
            hidden = cellaView.nascosta;
            scannable = cellaView.scansionabile;
            // First and Last are always created here; when Primo or Ultimo is null they keep
            // Index's default coordinates.
            First = new Index();
            Last = new Index();
            if (cellaView.ShareInfo == null)
            {
                cellaView.ShareInfo = new Base.ShareInfo();
                cellaView.ShareInfo.Created(DateTime.Now);
            }
            this.ShareInfo = cellaView.ShareInfo;
            if (cellaView.Primo != null)
            {
                First.X = cellaView.Primo.X;
                First.Y = cellaView.Primo.Y;
            }
            if (cellaView.Ultimo != null)
            {
                Last.X = cellaView.Ultimo.X;
                Last.Y = cellaView.Ultimo.Y;
            }
        }


        /// <summary>
        /// Builds a new view rather than updating one. It reads First and Last without a check, so
        /// both must be non-null; the parameterless constructor leaves them null.
        /// </summary>
        public virtual CellaView SerializableCellaToCella(Context ctx, String nomeGriglia)
        {
            CellaView tmp = new CellaView(ctx);
            tmp.ID = this.ID;
            tmp.ShareInfo = this.ShareInfo;
            if (tmp.ShareInfo == null)
            {
                tmp.ShareInfo = new Base.ShareInfo();
                tmp.ShareInfo.Created(DateTime.Now);
            }
            tmp.selezionabile = this.selectable;
            tmp.nascosta = this.hidden;
            tmp.scansionabile = this.scannable;

            // Primo and Ultimo become new CellaVuotaView objects that carry only the stored X and
            // Y.
            tmp.Primo = new CellaVuotaView(ctx);
            tmp.Ultimo = new CellaVuotaView(ctx);

            tmp.Primo.Y = this.First.Y;
            tmp.Primo.X = this.First.X;

            tmp.Ultimo.Y = this.Last.Y;
            tmp.Ultimo.X = this.Last.X;

            return tmp;
        }

        /// <summary>
        /// Updates only the flags and ShareInfo; cv's ID, Primo and Ultimo are left as they were,
        /// so the view keeps its place in the grid.
        /// </summary>
        public virtual CellaView CopyTo(CellaView cv, String nomeGriglia)
        {
            cv.selezionabile = this.selectable;
            cv.scansionabile = this.scannable;
            cv.nascosta = this.hidden;
            cv.ShareInfo = this.ShareInfo;
            return cv;
        }


    }

    public class Normal : GenericCell
    {
        /// <summary>
        /// Kept as Command objects here and flattened to string lists whenever a view is filled.
        /// </summary>
        public List<Command> commands = new List<Command>();

        public Normal()
            : base()
        {

        }

        public Normal(CellaView cellaView)
            : base(cellaView)
        {
            commands = GetCommandsByStringList(cellaView.comandi);
        }

        public Normal(CellaView cellaView, bool tmp)
            : base(cellaView, tmp)
        {
            commands = GetCommandsByStringList(cellaView.comandi);
        }




        public override CellaView SerializableCellaToCella(Android.Content.Context ctx, String nomeGriglia)
        {
            CellaView tmp = base.SerializableCellaToCella(ctx, nomeGriglia);
            tmp.comandi = new List<List<string>>();
            foreach (Command c in this.commands)
            {
                tmp.comandi.Add(c.ToStringList());
            }
            tmp.tipo = TipoCella.Normale;
            return tmp;
        }

        /// <summary>
        /// Each inner list is one command: element 0 is the name and the rest are parameters. For
        /// example, ["Salta a Griglia","Home"] gives a Command named "Salta a Griglia" with
        /// Parameters ["Home"], while ["X"] leaves Parameters as the Command constructor set them.
        /// Empty inner lists are skipped, and comandi itself must not be null.
        /// </summary>
        public List<Command> GetCommandsByStringList(List<List<String>> comandi)
        {
            List<Command> tmp = new List<Command>();
            foreach (List<string> c in comandi)
            {
                // Copied so that the RemoveAt below does not shorten the caller's list on the
                // view.
                List<String> s = new List<String>(c);
                if (s != null && s.Count > 0)
                {
                    Command cm = new Command(s.ElementAt(0));
                    s.RemoveAt(0);
                    if (s.Count > 0)
                        cm.Parameters = new List<string>(s);
                    tmp.Add(cm);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Only the first command whose name is in Comandi.univoci is examined. It returns that
        /// command's first parameter if it is one of the two jump names, otherwise "". It throws if
        /// that jump command has no parameters.
        /// </summary>
        public String getSalto()
        {
            foreach (Command c in this.commands)
            {
                if (Comandi.univoci.Contains(c.Name))
                {
                    if (c.Name == "Salta a Struttura" || c.Name == "Salta a Griglia")
                        return c.Parameters.ElementAt(0);
                    else
                        return "";
                }
            }
            return "";
        }

        public bool haSalta()
        {

            foreach (Command c in this.commands)
            {
                if (c != null && c.Name != null && Comandi.univoci.Contains(c.Name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike getSalto, this keeps scanning past a univoci command that is not one of the two
        /// jumps. For [non-jump univoci, "Salta a Griglia"] it returns true while getSalto returns
        /// "".
        /// </summary>
        public bool haSaltaGriglia()
        {
            foreach (Command c in this.commands)
            {
                if (c != null && c.Name != null && Comandi.univoci.Contains(c.Name))
                {
                    if (c.Name == "Salta a Struttura" || c.Name == "Salta a Griglia")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces the first univoci command with comando, or removes it when comando is null. If
        /// no such command exists the list is unchanged: nothing is appended.
        /// </summary>
        public void rimpiazzaSalto(Command comando)
        {
            for (int i = 0; i < commands.Count; i++)
            {
                if (Comandi.univoci.Contains(commands.ElementAt(i).Name))
                {
                    if (comando != null)
                        commands[i] = comando;
                    else
                        commands.RemoveAt(i);
                    // Returning right after the change means at most one command is touched, and
                    // the loop never runs over indices shifted by RemoveAt.
                    return;
                }
            }
        }

     


        /// <summary>
        /// Builds a fresh comandi list, so the view's earlier commands are replaced rather than
        /// merged.
        /// </summary>
        public override CellaView CopyTo(CellaView cv, String nomeGriglia)
        {
            cv = base.CopyTo(cv, nomeGriglia);
            cv.comandi = new List<List<string>>();
            foreach (Command c in this.commands)
            {
                cv.comandi.Add(c.ToStringList());
            }
            cv.tipo = TipoCella.Normale;
            return cv;
        }

        /// <summary>
        /// CopyTo is virtual, so a subclass override runs first. tipo is then forced back to
        /// Normale, and pathImmagine is taken from image's Name.
        /// </summary>
        public CellaView TmpCopyTo(CellaView cv, String nomeGriglia)
        {
            cv = CopyTo(cv, nomeGriglia);
            cv.pathImmagine = image.Name;
            cv.tipo = TipoCella.Normale;
            return cv;
        }
    }
}
