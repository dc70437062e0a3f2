/*
 * Fixed catalog of command names in named categories (base, bank, bank switch, text, calculator,
 * multimedia, prediction), each a static read-only Categoria built once. A category keeps its
 * names in the order given, so that order is the order shown in the lists. GetList returns the
 * stored list itself, and GetListForAdapter returns a new array padded with two empty strings at
 * each end for the command wheels. The names are plain strings, so a renamed entry must still
 * match the text used elsewhere for the same command.
 */
using System.Collections.Generic;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Catalogo dei comandi che si possono dare a una cella o a una griglia, diviso per categoria
    /// (le stesse categorie e gli stessi nomi di Base.Comandi.GetDescrizione).
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// A category copies the given names into a new list when it is built, so later changes to
        /// the argument array do not reach it.
        /// </summary>
        public class Categoria
        {
            readonly List<string> comandi;

            public Categoria(params string[] comandi)
            {
                this.comandi = new List<string>(comandi);
            }

            /// <summary>
            /// Returns the internal list, not a copy; adding to it or removing from it changes the
            /// shared catalog.
            /// </summary>
            public List<string> GetList()
            {
                return comandi;
            }

            //la lista delle ListView dei comandi: due righe vuote prima e dopo, così il primo comando sta al centro
            public string[] GetListForAdapter()
            {
                // Padding example: Calcolatrice's 5 commands become 9 entries, with "Risolvi" at
                // index 2 and the last command at index 6.
                List<string> l = new List<string>() { "", "" };
                l.AddRange(comandi);
                l.Add("");
                l.Add("");
                return l.ToArray();
            }
        }

        /// <summary>
        /// Commands for moving between structures and grids, waiting, launching an app, reading
        /// text, sounds, calibration and rest.
        /// </summary>
        public static readonly Categoria Base = new Categoria("Salta a Struttura", "Salta a Griglia", "Salta a Home", "Salta a Precedente", "Salta a Successiva",
            "Attendi", "Avvia Applicazione", "Leggi Testo", "Riproduci Suono", "Calibrazione", "Riposo");

        /// <summary>
        /// Bank commands for reading, writing, deleting, scrolling and managing documents, 24 in
        /// all.
        /// </summary>
        public static readonly Categoria Banco = new Categoria("Leggi", "Leggi e Evidenzia Parola", "Leggi e Evidenzia Frase", "Pausa Lettura", "Riprendi Lettura",
            "Stop Lettura", "Scrivi", "Cancella Carattere", "Cancella Parola", "Cancella Tutto", "Annulla Cancella", "Scorri Su", "Scorri Giu", "Scorri Destra",
            "Scorri Sinistra", "Scorri all'inizio", "Scorri alla fine", "Salva Report", "Visualizza Documenti", "Nuovo Documento", "Carica Documento",
            "Salva Documento", "Cancella Documento", "Rinomina Documento");

        public static readonly Categoria CambiaBanco = new Categoria("Banco Testo", "Banco Calcoli", "Banco Simboli");

        public static readonly Categoria Testo = new Categoria("Maiuscolo", "Minuscolo", "Centrato", "Allinea Destra", "Allinea Sinistra", "Dimensione Testo",
            "Corsivo", "Grassetto", "Sottolineato", "Barrato", "A Capo", "Spazio");

        public static readonly Categoria Calcolatrice = new Categoria("Risolvi", "Somma", "Sottrazione", "Moltiplicazione", "Divisione");

        public static readonly Categoria Multimedia = new Categoria("Riproduci Video", "Riproduci Audio", "Riproduci Flash", "Aggiungi Video", "Aggiungi Audio",
            "Aggiungi Flash", "Pulisci Coda di Riproduzione", "Play", "Pausa", "Stop", "Elenca Video", "Elenca Audio", "Scorri elenco su", "Scorri elenco giu",
            "Riproduci Successivo", "Riproduci Precedente", "Aumenta Volume", "Diminuisci Volume");

        /// <summary>
        /// Word prediction commands: add or remove a word and move between result pages.
        /// </summary>
        public static readonly Categoria Prediction = new Categoria("Aggiungi Parola", "Rimuovi Parola", "Risultati Precedenti", "Risultati Successivi");
    }
}
