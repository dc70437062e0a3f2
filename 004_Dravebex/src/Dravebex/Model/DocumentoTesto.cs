/*
 * Keeps a text document and its formatting (alignment, style flags, size, ARGB colour, typeface
 * name) as one XML file per document, named after `nome`, in the "DocTesti" folder under
 * `GrigliaUtils.pathBase`. `Salva` writes the file and first picks a default name when `nome` is
 * empty. `Rinomina` resolves name clashes, saves under the new name, then removes the old file.
 * `Carica` reads a document back, and `Elimina` and `Delete` remove the file.
 */
using System;
using System.IO;
using System.Linq;
using Android.Graphics;
using System.Xml.Serialization;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Java.IO;
using Java.Util;
using Android.Util;
using static Android.Util.TypedValue;
using Base;

namespace DraveBex {
	[Serializable]
	public class DocumentoTesto {
		public const int DOCUMENTNAMELIMIT = 50;
		/// <summary>
		/// File name stem without the ".xml" extension; `Salva` may rewrite it before saving.
		/// </summary>
		public string nome;
		public string testo;

		public GravityFlags align;
		public bool bold;
		public bool italic;
		public bool underline;
		public bool strikethrought;
		public float textSize;
		public int argb_color;
		public string typefaceName;

		/// <summary>
		/// `XmlSerializer` needs this parameterless constructor, and these values stay in place for
		/// any field the XML lacks.
		/// </summary>
		public DocumentoTesto() {
			nome = "";
			testo = "";
			align = GravityFlags.Start;
			bold = false;
			italic = false;
			underline = false;
			strikethrought = false;
			textSize = 8;
			argb_color = Color.Black.ToArgb();
			typefaceName = "Default";
		}


		public void Elimina() {
			Java.IO.File pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocTesti");
			try {
				// Any error here is swallowed, whereas `Delete` lets it propagate.
				if (System.IO.File.Exists(pathbase.Path + "/" + nome + ".xml")) System.IO.File.Delete(pathbase.Path + "/" + nome + ".xml");
			} catch { }
		}

		public void Rinomina(string newName) {
			Java.IO.File pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocTesti");
			if (System.IO.File.Exists(pathbase.Path + "/" + newName + ".xml")) {
				int i = 1;
				while (System.IO.File.Exists(pathbase.Path + "/" + newName + " (" + i + ").xml")) i++;
				newName = newName + " (" + i + ")";
			}
			string vecchioNome = nome;
			nome = newName;
			Salva();
			// `Salva` may have changed `nome`, so the old file is removed only when the stem
			// really differs.
			if (vecchioNome != nome) System.IO.File.Delete(pathbase.Path + "/" + vecchioNome + ".xml");
		}

		public void Salva() {
			Java.IO.File pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocTesti");
			pathbase.Mkdirs();
			String text = "Documento";
			if (Locale.Default.Language != "it") text = "Document";

			if (nome == "") {
				int i = 1;
				while (System.IO.File.Exists(pathbase.Path + "/" + text + " " + i + ".xml")) i++;
				nome = text + " " + i;
			} else {
				// Each invalid file or path character becomes '_', so the name can be used as a
				// file name.
				char[] charsToTrim = System.IO.Path.GetInvalidFileNameChars().Concat(System.IO.Path.GetInvalidPathChars()).ToArray();
				for (int z = 0; z < charsToTrim.Length; z++)
					nome = nome.Replace(charsToTrim[z], '_');
			}
			try {
				if (System.IO.File.Exists(pathbase.Path + "/" + nome + ".xml"))
					System.IO.File.Delete(pathbase.Path + "/" + nome + ".xml");

				XmlSerializer mySerializer = new XmlSerializer(typeof(DocumentoTesto));
				FileStream myWriter = new FileStream(pathbase.Path + "/" + nome + ".xml", FileMode.Create, FileAccess.ReadWrite);

				mySerializer.Serialize(myWriter, this);
				myWriter.Flush();
				myWriter.Close();
			} catch { throw; }
		}

		public static DocumentoTesto Carica(string nome) {
			var pathbase = new Java.IO.File(GrigliaUtils.pathBase, "DocTesti");

			if (System.IO.File.Exists(pathbase.Path + "/" + nome + ".xml")) {
				try {
					XmlSerializer mySerializer = new XmlSerializer(typeof(DocumentoTesto));
					StreamReader myFileStream = new StreamReader(pathbase.Path + "/" + nome + ".xml");
					// A missing file or a failed deserialisation returns null.
					DocumentoTesto test = (DocumentoTesto)mySerializer.Deserialize(myFileStream);
					myFileStream.Close();

					return test;
				} catch { }
			}
			return null;
		}

		public static void Delete(string nome) {
			var pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocTesti");
			if (System.IO.File.Exists(pathbase.Path + "/" + nome + ".xml")) System.IO.File.Delete(pathbase.Path + "/" + nome + ".xml");
		}
	}

}
