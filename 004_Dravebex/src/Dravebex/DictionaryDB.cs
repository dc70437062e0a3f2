/*
 * Keeps a local SQLite word dictionary split into one table per initial letter (words_a to
 * words_z) plus words_other, and answers prefix searches and edits on it. Open creates the async
 * connection once. GetResults, UseWord, AddWord and DeleteWord use that connection without opening
 * it, so Open must run first; Reset opens it itself. Every lookup first picks its table with
 * GetTableName. Every write goes through GetWordObjectFor, which builds the letter-specific Word
 * subtype chosen by the same first-letter rule, because the library's insert, update and delete
 * act on the table mapped to the object's type.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveBex
{
    /// <summary>
    /// Oggetto di gestione del collegamento al dizionario dati locale
    /// </summary>
    public class DictionaryDB
    {
        /// <summary>
        /// Async connection, null until Open runs; calls that use it before Open have no connection
        /// to work on.
        /// </summary>
        SQLiteAsyncConnection db;
        string dbPath = null;
        /// <summary>
        /// Set only by Open and never cleared, so later Open calls reuse the same connection.
        /// </summary>
        bool Connected { get; set; }
        /// <summary>
        /// Fixed at construction; decides whether the usage counter takes part in the ordering of
        /// GetResults.
        /// </summary>
        PredictionOrder PredictionOrder { get; set; }

        /// <summary>
        /// Word whose insert is in progress; AddWord refuses a second request for the same word
        /// until this is cleared after a completed insert.
        /// </summary>
        string addingWord = "";

        /// <summary>
        /// Costruttore alla classe DictionaryDB
        /// </summary>
        /// <param name="dictionaryName">Nome del dizionario</param>
        /// <param name="setting">Impostazioni della predizione</param>
        public DictionaryDB(string dictionaryName, PredictionOrder setting)
        {
            PredictionOrder = setting;
            // For example, dictionaryName "Dictionary-It" gives pathBase +
            // "/Dictionaries/Dictionary-It.sqlite". The file is not touched until Open.
            dbPath = Base.GrigliaUtils.pathBase + "/Dictionaries/" + dictionaryName + ".sqlite";
        }

        /// <summary>
        /// Apre il dizionario
        /// </summary>
        public void Open()
        {
            // Makes Open idempotent, so callers can invoke it before every operation.
            if (Connected)
                return;
            db = new SQLiteAsyncConnection(dbPath);
            this.Connected = true;
        }

        /// <summary>
        /// Ritorna il nome della tabella in cui cercare nel database a seconda della prima lettera di word
        /// </summary>
        /// <param name="word">La parola di cui cercare la tabella, la prima lettera deve essere maiuscola</param>
        /// <returns></returns>
        private string GetTableName(string word)
        {
            // Example: "Casa" lowers to 'c' and maps to words_c, while "3D" or an accented initial
            // maps to words_other. An empty word makes the [0] index throw, so callers must pass
            // non-empty text.
            string table = "words_";
            char firstChar = word.ToLower()[0];
            if (firstChar >= 'a' && firstChar <= 'z')
                table += firstChar;
            else
                table += "other";
            return table;
        }

        /// <summary>
        /// Ottiene i risultati nella tabella che iniziano per pattern
        /// </summary>
        /// <param name="word">Il pattern che devono avere i risultati</param>
        /// <param name="startPos">A che posizione partire con i risultati</param>
        /// <param name="length">Quanti risultati massimo ritornare</param>
        /// <returns></returns>
        public async Task<string[]> GetResults(string word, int startPos, int length)
        {
            string table = GetTableName(word);
            List<string> resList = new List<string>();
            try
            {
                // The first parameter, word + "%", keeps rows that start with the prefix. The
                // second parameter excludes the typed word itself. Shorter completions come first.
                string mySelectQuery = "SELECT word FROM " + table + " WHERE word LIKE ? AND word NOT LIKE ? ORDER BY LENGTH(word) ASC,";
                // With MoreUsed, rows of equal length are ordered by their usage counter, highest
                // first, before the alphabetical tiebreak. Alphabetical goes straight to word ASC.
                if (this.PredictionOrder == PredictionOrder.MoreUsed)
                    mySelectQuery += " used DESC,";
                mySelectQuery += " word ASC";
                // Paging: with length 4 and startPos 8 this appends "LIMIT 4 OFFSET 8", which is
                // the third block of four results.
                mySelectQuery += " LIMIT " + length + " OFFSET " + startPos + ";";
                // Only the word column is selected, so each mapped Word carries just its text.
                List<Word> res = await db.QueryAsync<Word>(mySelectQuery, word + "%", word);
                resList = new List<string>();
                foreach (Word w in res)
                {
                    resList.Add(w.word);
                }
            }
            catch (Exception e)
            {
                // On any failure the message is logged and the method returns an empty array
                // rather than throwing.
                Console.WriteLine(e.Message);
            }
            return resList.ToArray();
        }

        /// <summary>
        /// Utilizza una nuova parola
        /// </summary>
        /// <param name="word">Parola d utilizzare</param>
        /// <returns></returns>
        public async Task<bool> UseWord(string word)
        {
            // Rejected here because GetTableName would index the first character of an empty
            // string.
            if (word == "")
                return false;
            string table = GetTableName(word);
            // LIKE without a wildcard matches the whole word, ignoring ASCII case in SQLite by
            // default, so "casa" finds "Casa". Only the first matching row is then used.
            List<Word> res = await db.QueryAsync<Word>("SELECT * FROM " + table + " WHERE word LIKE ?;", word);
            if (res == null || res.Count == 0)
                return false;
            // Copies id, used and original from the found row into the letter-specific subtype, so
            // the update goes to the table that row came from.
            Word NewWord = GetWordObjectFor(res[0]);
            NewWord.used++;
            // UpdateAsync returns the number of rows changed; 0 means nothing was written and the
            // method reports false.
            if ((await db.UpdateAsync(NewWord)) == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Aggiunge una parola al dizionario
        /// </summary>
        /// <param name="word">La parola da aggiungere</param>
        /// <returns>TRUE se la parola viene aggiunta</returns>
        public async Task<bool> AddWord(string word)
        {
            // Rejects empty input and a repeat request for the word currently being added.
            if (word == "" || addingWord == word)
                return false;
            this.addingWord = word;
            string table = GetTableName(word);
            // Same case-insensitive lookup as UseWord; if the word already exists, nothing is
            // inserted and the result is false.
            List<Word> res = await db.QueryAsync<Word>("SELECT * FROM " + table + " WHERE word LIKE ?;", word);
            if (res != null && res.Count != 0)
                return false;
            // The new row gets used 0 and original 0, which is the marker Reset deletes on.
            await db.InsertAsync(GetWordObjectFor(word));
            // Cleared only after the insert completes, which lets the same word be requested
            // again.
            this.addingWord = "";
            return true;
        }

        /// <summary>
        /// Rimuove una parola dal database
        /// </summary>
        /// <param name="word">Parola da rimuovere</param>
        /// <returns></returns>
        public async Task<bool> DeleteWord(string word)
        {
            if (word == "")
                return false;
            string table = GetTableName(word);
            // Looks the word up first so the delete works on the stored row, including its id and
            // exact spelling.
            List<Word> res = await db.QueryAsync<Word>("SELECT * FROM " + table + " WHERE word LIKE ?;", word);
            if (res == null || res.Count == 0)
                return false;
            int affRow = await db.DeleteAsync(GetWordObjectFor(res[0]));
            // DeleteAsync reports the rows removed; 0 means the row was not deleted and the method
            // returns false.
            if (affRow == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Resetta le parole aggiunte dopo il dizionario originale
        /// </summary>
        /// <returns></returns>
        public async Task<bool> Reset()
        {
            try
            {
                // Opens itself, so Reset works even if no other call has opened the dictionary
                // yet.
                this.Open();
                string table = "";
                // Walks the 26 letter tables; the DELETE goes through QueryAsync only to execute
                // the statement, and its result is discarded.
                for(char i = 'a'; i <= 'z'; i++)
                {
                    table = "words_" + i;
                    await db.QueryAsync<Word>("DELETE FROM " + table + " WHERE original = '0';");
                }
                // The 27th table, holding words whose initial is not an ASCII letter.
                table = "words_other";
                await db.QueryAsync<Word>("DELETE FROM " + table + " WHERE original = '0';");
            }
            catch(Exception)
            {
                // Any exception ends the loop and returns false; tables already processed stay
                // cleared.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ritona l'oggetto di Word dalla stringa in input, utile per trovare l'oggetto di tipo specifico e poter fare operazioni con esso
        /// </summary>
        /// <param name="word">Stringa da cercare</param>
        /// <returns></returns>
        private Word GetWordObjectFor(string word)
        {
            // Builds a fresh row for the string overload: no id, used 0, original 0. Each of the
            // 26 ASCII letters has its own case, in the same way GetTableName picks words_a to
            // words_z.
            switch(word.ToLower()[0])
            {
                case 'a':
                    return new AWord() { word = word, used = 0, original = 0  };
                case 'b':
                    return new BWord() { word = word, used = 0, original = 0  };
                case 'c':
                    return new CWord() { word = word, used = 0, original = 0  };
                case 'd':
                    return new DWord() { word = word, used = 0, original = 0  };
                case 'e':
                    return new EWord() { word = word, used = 0, original = 0  };
                case 'f':
                    return new FWord() { word = word, used = 0, original = 0  };
                case 'g':
                    return new GWord() { word = word, used = 0, original = 0  };
                case 'h':
                    return new HWord() { word = word, used = 0, original = 0  };
                case 'i':
                    return new IWord() { word = word, used = 0, original = 0  };
                case 'l':
                    return new LWord() { word = word, used = 0, original = 0  };
                case 'm':
                    return new MWord() { word = word, used = 0, original = 0  };
                case 'n':
                    return new NWord() { word = word, used = 0, original = 0  };
                case 'o':
                    return new OWord() { word = word, used = 0, original = 0  };
                case 'p':
                    return new PWord() { word = word, used = 0, original = 0  };
                case 'q':
                    return new QWord() { word = word, used = 0, original = 0  };
                case 'r':
                    return new RWord() { word = word, used = 0, original = 0  };
                case 's':
                    return new SWord() { word = word, used = 0, original = 0  };
                case 't':
                    return new TWord() { word = word, used = 0, original = 0  };
                case 'u':
                    return new UWord() { word = word, used = 0, original = 0  };
                case 'v':
                    return new VWord() { word = word, used = 0, original = 0  };
                case 'z':
                    return new ZWord() { word = word, used = 0, original = 0  };
                case 'x':
                    return new XWord() { word = word, used = 0, original = 0  };
                case 'y':
                    return new YWord() { word = word, used = 0, original = 0  };
                case 'w':
                    return new WWord() { word = word, used = 0, original = 0  };
                case 'k':
                    return new KWord() { word = word, used = 0, original = 0  };
                case 'j':
                    return new JWord() { word = word, used = 0, original = 0  };
                // Everything else, such as digits or accented letters, maps to OTHERWord, matching
                // words_other in GetTableName.
                default:
                    return new OTHERWord() { word = word, used = 0, original = 0 };
            }
        }

        /// <summary>
        /// Ritona l'oggetto di Word dalla stringa in input, utile per trovare l'oggetto di tipo specifico e poter fare operazioni con esso
        /// </summary>
        /// <param name="word">Stringa da cercare</param>
        /// <returns></returns>
        private Word GetWordObjectFor(Word word)
        {
            // Re-types a row read from a query into its letter-specific subtype and keeps all four
            // fields, so UpdateAsync and DeleteAsync act on the existing row of the right table.
            switch (word.word.ToLower()[0])
            {
                case 'a':
                    return new AWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'b':
                    return new BWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'c':
                    return new CWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'd':
                    return new DWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'e':
                    return new EWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'f':
                    return new FWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'g':
                    return new GWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'h':
                    return new HWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'i':
                    return new IWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'l':
                    return new LWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'm':
                    return new MWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'n':
                    return new NWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'o':
                    return new OWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'p':
                    return new PWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'q':
                    return new QWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'r':
                    return new RWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 's':
                    return new SWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 't':
                    return new TWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'u':
                    return new UWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'v':
                    return new VWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'z':
                    return new ZWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'x':
                    return new XWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'y':
                    return new YWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'w':
                    return new WWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'k':
                    return new KWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                case 'j':
                    return new JWord() { id = word.id, word = word.word, used = word.used, original = word.original };
                // Non-letter initials fall back to OTHERWord, in line with the words_other table
                // chosen by GetTableName.
                default:
                    return new OTHERWord() { id = word.id, word = word.word, used = word.used, original = word.original };
            }
        }
    }
}
