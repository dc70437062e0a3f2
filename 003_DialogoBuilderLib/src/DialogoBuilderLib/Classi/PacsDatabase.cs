using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Indice dei pittogrammi PACS di una cartella (nome del file, nome mostrato), letto in background:
	/// quando è pronto lancia DatabaseLoaded. Le costanti sono i nomi delle colonne dei suggerimenti di ricerca.
	/// </summary>
	public class PacsDatabase
	{
		public const string KEY_WORD = "suggest_text_1";
		public const string FILE_WORD = "suggest_intent_data";
		public const string KEY_FROM = "suggest_text_2";

		public event EventHandler DatabaseLoaded;

		readonly string path;
		List<string> files = new List<string>();
		public bool Loaded { get; private set; }

		public PacsDatabase(string path)
		{
			this.path = path;
			// Loading starts here on its own thread. Until it ends, Files is empty and Loaded is
			// false.
			new Java.Lang.Thread(Carica).Start();
		}

		void Carica()
		{
			List<string> letti = new List<string>();
			try
			{
				// Only file names are kept, sorted by displayed name with case ignored. Any error
				// leaves the list empty, but the index is still marked loaded.
				if (Directory.Exists(path))
					letti = (from f in Directory.GetFiles(path) select Path.GetFileName(f)).OrderBy(f => GetLocalName(f), StringComparer.CurrentCultureIgnoreCase).ToList();
			}
			catch { }
			// The lock pairs with the Files getter, so readers see either the old list or the
			// whole new one.
			lock (this)
				files = letti;
			Loaded = true;
			//l'evento arriva sul thread principale, dopo che chi ha creato l'indice si è registrato
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => DatabaseLoaded?.Invoke(this, EventArgs.Empty));
		}

		List<string> Files
		{
			get { lock (this) return files; }
		}

		//il nome del pittogramma, senza estensione né il suffisso del bianco e nero
		public string GetLocalName(string file)
		{
			string nome = Path.GetFileNameWithoutExtension(file ?? "");
			// Example: "cane BN.png" and "cane.png" both give "cane".
			if (nome.EndsWith(" BN"))
				nome = nome.Substring(0, nome.Length - 3);
			return nome.Trim();
		}

		public IEnumerable<string> Search(string query)
		{
			query = (query ?? "").Trim().ToLower();
			// An empty or blank query matches nothing.
			return from f in Files where query != "" && GetLocalName(f).ToLower().Contains(query) select f;
		}

		public IEnumerable<string> GetListOfFileWithFirstChar(char letter)
		{
			char l = char.ToLower(letter);
			// The match ignores case, and names ending in " maiuscola" are left out of the letter
			// lists.
			return from f in Files where GetLocalName(f).Length > 0 && char.ToLower(GetLocalName(f)[0]) == l && !GetLocalName(f).EndsWith(" maiuscola") select f;
		}
	}
}
