using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Text;
using Android.Text.Method;
using System.Collections.Generic;
using Base;
using System.Linq;
using Android.Graphics;

namespace DraveBex
{
    /// <summary>
    /// Calculator bench shown over a cell: the view keeps a running log of expressions, and typing
    /// '=' at the end evaluates the last expression and appends its result on the same line.
    /// </summary>
    public class BancoCalcoliView : EditText, ISheetBenchView
    {
        /// <summary>
        /// Word currently being read aloud among those in the box, stored and returned unchanged by
        /// SetLetturaAttuale and GetLetturaAttuale.
        /// </summary>
        public SpeechWord letturaAttuale;

        /// <summary>
        /// Records the kind of the last edit, so that OnTextChanged does not evaluate again when a
        /// deletion leaves the text ending with '='.
        /// </summary>
        private enum CalcOperation
        {
            Writing,
            Deleting
        }

        /// <summary>
        /// Set when an evaluation throws; the next Scrivi then rebuilds the text and clears it.
        /// </summary>
        private bool reset = false;
        /// <summary>
        /// Set after a successful evaluation and cleared at the start of each Scrivi.
        /// </summary>
        private bool solved = false;
        /// <summary>
        /// Identifica se la lettura multipla della casella corrente è in pausa
        /// </summary>
        public bool PausaLettura = false;

        /// <summary>
        /// Identifica se la lettura multipla della casella corrente deve essere interrotta
        /// </summary>
        public bool InterrompiLettura = false;

        public BancoCalcoliView(Context context) : base(context)
        {
            Initialize();
        }

        /// <summary>
        /// Sizes, styles and positions the bench from cell c, which must already have
        /// LayoutParameters, since Initialize reads its width and height.
        /// </summary>
        public BancoCalcoliView(Context context, CellaView c,int bordoBanco):base(context){
            Text = "";
            Initialize(context, c,bordoBanco);
        }

        private CalcOperation lastOperation = CalcOperation.Writing;

        public BancoCalcoliView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public BancoCalcoliView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }


        void Initialize()
        {
         
        }
        readonly string[] ammittedValues = { ".", ",", "(", ")", "+", "*", "/", "-", "=", "\n",
            " "};
        public void Initialize(Context context, CellaView c,int bordoBanco)
        {
            Touch += (a, b) =>
            {

            };
            // Inset on each side of the cell. For example, bordoBanco 10 with rapportoDimensioni 2
            // gives 5 + 2 = 7, so the bench is 14 px narrower and shorter than the cell and is
            // offset 7 px from its corner.
            bordoBanco = (bordoBanco / 2) + (int)DialogUtils.rapportoDimensioni;
            SetBackgroundColor(new Android.Graphics.Color(c.coloreSfondoBanco));
            LayoutParameters = new ViewGroup.LayoutParams(c.LayoutParameters.Width - (bordoBanco * 2), c.LayoutParameters.Height - (bordoBanco * 2));
            ImeOptions = ImeAction.Done;
            
            // Font size in pixels is the cell's XML size scaled by half the dimension ratio: size
            // 20 with ratio 3 gives 30 px.
            SetTextSize(ComplexUnitType.Px, c.Xml_sizeFont * (DialogUtils.rapportoDimensioni / 2.0f));
            if (c.Xml_tipoFont != null && c.Xml_tipoFont != "")
                Typeface = Fonts.getFontByName(c.Xml_tipoFont);
            SetTextColor(c.textColor);
            Gravity = GravityFlags.Start;
            SetX(c.GetX() + bordoBanco);
            SetY(c.GetY() + bordoBanco);
            // Turns off suggestions so the keyboard does not alter the typed numbers and
            // operators.
            SetRawInputType(Android.Text.InputTypes.TextFlagNoSuggestions);
            SetTextIsSelectable(true);
            
        }

        /// <summary>
        /// Runs on every text change, including the result appended by this method. That appended
        /// text ends with '\n', so the '=' test fails on the nested call and evaluation does not
        /// loop.
        /// </summary>
        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);
            if (text.Count() > 0)
            {
                // The expression is the segment before the last '=', cut to the part after its
                // last newline. For "1+2 = 3\n4*5 =" the split gives ["1+2 ", " 3\n4*5 ", ""],
                // which narrows to "4*5 " and then to "4*5". With no '=' in the text, the
                // expression stays empty and nothing is evaluated.
                string[] totalTexts = Text.Split(new char[] { '=' });
                string textToEvaluate = "";
                if (totalTexts.Length > 1)
                {  
                    textToEvaluate = totalTexts[totalTexts.Length - 2];
                }
                string[] next;
                if (textToEvaluate.Contains("\n"))
                {
                    next = textToEvaluate.Split(new char[] { '\n' });
                    textToEvaluate = next[next.Length - 1];
                }
               
                // Removes spaces, including those that Somma, Risolvi and the other operator
                // methods add around symbols.
                textToEvaluate = textToEvaluate.Replace(" ", "");
                // Evaluates only when the new text ends with '=' and the last edit was not a
                // deletion.
                if (textToEvaluate.Length>0 && text.CharAt(text.Count() - 1) == '=' && lastOperation != CalcOperation.Deleting)
                {
                    // Calcoli
                    Net.Sourceforge.Jeval.Evaluator eval = new Net.Sourceforge.Jeval.Evaluator();
                    try
                    {
                        string result = eval.Evaluate(textToEvaluate);
                        // Results in exponent notation are appended exactly as the evaluator
                        // returns them.
                        if (!result.Contains('E'))
                        {
                            // Drops a trailing ".0", so "5.0" becomes "5".
                            if(result.Count() >2 && result.Substring(result.Length-2, 2)== ".0")
                            {
                                result = result.Substring(0, result.Count() - 2);
                            }
                            // Truncates (does not round) the decimals to five digits, then strips
                            // trailing zeros while keeping at least one digit: "3.14159265"
                            // becomes "3.14159", and "2.50000" becomes "2.5".
                            next = result.Split(new char[] { '.' });
                            if (next.Length > 1)
                            {
                                string first = next[1];
                                if (next[1].Length > 5)
                                {
                                    first = next[1].Substring(0, 5);
                                }
                                
                                while (first.Length > 1 && first[first.Length - 1] == '0')
                                {
                                    first = first.Remove(first.Length - 1);
                                }
                                result = next[0] + "." + first;

                            }
                        }
                        // Appends the result after a space and ends the line. The cursor is placed
                        // before the final newline.
                        Text = Text + " " + result + "\n";
                        SetSelection(Text.Length-1);
                        solved = true;
                    }
                    catch (Exception)
                    {
                        // On any evaluation failure, "Error." is appended and reset is set for the
                        // next Scrivi.
                        Text = Text + " Error.\n";
                        SetSelection(Text.Length);
                        reset = true;
                    }
                }
            }
        }
        /// <summary>
        ///  Imposta la variabile che stabilisce la fine o meno della lettura multipla della casella
        /// </summary>
        /// <param name="pause">Nuovo valore della variabile. TRUE: fine, FALSE: lettura continua</param>
        public void SetPausaLettura(bool pause)
        {
            PausaLettura = pause;
        }

        /// <summary>
        ///  Imposta la variabile che stabilisce l'interruzione o meno della lettura multipla della casella
        /// </summary>
        /// <param name="interrupt">Nuovo valore della variabile. TRUE: interruzione, FALSE: lettura continua</param>
        public void SetInterrompiLettura(bool interrupt)
        {
            InterrompiLettura = interrupt;
        }
       

        /// <summary>
        /// Restituisce la variabile che stabilisce la fine o meno della lettura multipla della casella 
        /// </summary>        
        /// <returns>TRUE: fine, FALSE: lettura continua</returns>
        public bool GetPausaLettura()
        {
            return PausaLettura;
        }
        /// <summary>
        /// Restituisce la variabile che stabilisce l'interruzione o meno della lettura multipla della casella
        /// </summary>
        /// <returns>TRUE: interruzione, FALSE: lettura continua</returns>
        public bool GetInterrompiLettura()
        {
            return InterrompiLettura;
        }

        /// <summary>
        /// Imposta la parola attualmente in lettura, tra quelle all'interno della casella
        /// </summary>
        /// <param name="sw">SpeechWord della parola</param>
        public void SetLetturaAttuale(SpeechWord sw)
        {
            letturaAttuale = sw;
        }

        /// <summary>
        /// Restituisce la parola attualmente in lettura, tra quelle all'interno della casella
        /// </summary>
        /// <returns>SpeechWord della parola</returns>
        public SpeechWord GetLetturaAttuale()
        {
            return letturaAttuale;
        }
        /// <summary>
        /// Focuses the view and shows the cursor before selecting, so the range from inizio to fine
        /// becomes visible.
        /// </summary>
        public void Seleziona(int inizio, int fine)
        {
            RequestFocus();
            SetCursorVisible(true);
            SetSelection(inizio, fine);
        }

        public void SelezionaUltimo()
        {
            SetSelection(Text.Length);
        }
    

        public string GetText()
        {
            return Text;
        }

        /// <summary>
        /// Inserts testo at the cursor and moves the cursor to just after it. For example, with
        /// Text "12", the cursor at 1 and testo "3", the result is "132" with the cursor at 2.
        /// </summary>
        public void Scrivi(string testo)
        {
            lastOperation = CalcOperation.Writing;
            if (reset)
            {
                // Keeps every line before the last newline and drops anything after it. Because an
                // error leaves the text ending in '\n', this normally keeps the whole log and
                // moves the cursor to the end.
                string[] textsplit = Text.Split(new char[] { '\n' });
                int i = 0;
                Text = "";
                while (i < textsplit.Length-1)
                {
                    Text += textsplit[i] + "\n";
                    i++;
                }
                SetSelection(Text.Length);
            }
            reset = false;
            solved = false;
            // Commas become dots, so a decimal comma reaches the evaluator as a decimal point.
            if(testo.Contains(","))
                    testo= testo.Replace(',', '.');
            int selectionStart = SelectionStart;
            string head = Text.Substring(0, selectionStart);
            string tail = Text.Substring(selectionStart);
            head += testo;
            Text = head + tail;
            if (!solved)
                SetSelection(head.Length);
            else
                SetSelection(Text.Length);
        }

        /// <summary>
        /// Removes the character before the cursor and moves the cursor back by one. Marking the
        /// edit as Deleting stops OnTextChanged from evaluating when the remaining text ends with
        /// '='.
        /// </summary>
        public void CancellaCarattere()
        {
            lastOperation = CalcOperation.Deleting;
            RequestFocus();
            RequestFocusFromTouch();
            int selectionStart = SelectionStart;
            if (selectionStart > 0)
            {
                Text = Text.Remove(SelectionStart - 1, 1);
                // If the old cursor position now lies beyond the shortened text, the cursor is
                // clamped to the end.
                if(Text.Length >= selectionStart)
                {
                    if (selectionStart > 0)
                        SetSelection(selectionStart - 1);
                    else
                        SetSelection(0);
                }
                else
                {
                    SetSelection(Text.Length);
                }
            }
        }

        /// <summary>
        /// Deletes backwards from the cursor up to the previous space or newline, then deletes that
        /// separator too. For example, "12 + 34" with the cursor at the end becomes "12 +".
        /// </summary>
        public void CancellaParola()
        {
            RequestFocus();
            lastOperation = CalcOperation.Deleting;
            int selectionStart = SelectionStart;
            // Each pass removes one character and moves the cursor back, so SelectionStart is read
            // again on every check.
            while (SelectionStart > 0 && Text.ToCharArray()[SelectionStart - 1] != ' ' && Text.ToCharArray()[SelectionStart - 1] != '\n')
            {
                selectionStart = SelectionStart;
                Text = Text.Remove(SelectionStart - 1, 1);
                if (Text.Length >= selectionStart)
                {
                    if (selectionStart > 0)
                        SetSelection(selectionStart - 1);
                    else
                        SetSelection(0);
                }
                else
                {
                    SetSelection(Text.Length);
                }
            }
            // Removes the space or newline that stopped the loop, when the cursor is not at the
            // start.
            if(SelectionStart > 0)
            {
                selectionStart = SelectionStart;
                Text = Text.Remove(SelectionStart - 1, 1);
                if (Text.Length >= selectionStart)
                {
                    if (selectionStart > 0)
                        SetSelection(selectionStart - 1);
                    else
                        SetSelection(0);
                }
                else
                {
                    SetSelection(Text.Length);
                }
            }
            
        }

        /// <summary>
        /// Empties the whole log; marking it as a deletion keeps OnTextChanged from evaluating.
        /// </summary>
        public void CancellaTutto()
        {
            lastOperation = CalcOperation.Deleting;
            Text = "";
            SetSelection(0);
        }

        /// <summary>
        /// Starts a new line at the end of the text, whatever the cursor position.
        /// </summary>
        public void NewRow()
        {
            lastOperation = CalcOperation.Writing;
            Text = Text + "\n";
            SetSelection(Text.Length);
        }

        /// <summary>
        /// Operators are written with spaces on both sides for readability; OnTextChanged strips
        /// the spaces before evaluating.
        /// </summary>
        public void Somma()
        {
            lastOperation = CalcOperation.Writing;
            Scrivi(" + ");
        }

        public void Sottrazione()
        {
            lastOperation = CalcOperation.Writing;
            Scrivi(" - ");
        }

        public void Moltiplicazione()
        {
            lastOperation = CalcOperation.Writing;
            Scrivi(" * ");
        }

        public void Divisione()
        {
            lastOperation = CalcOperation.Writing;
            Scrivi(" / ");
        }
        /// <summary>
        /// Writes " =" at the cursor, which makes OnTextChanged evaluate the current expression
        /// when the '=' ends the text.
        /// </summary>
        public void Risolvi()
        {
            lastOperation = CalcOperation.Writing;
            Scrivi(" =");
        }
    }
}
