/*
 * DocumentoSimboli is an XML-serialized document holding a name, a text size, a list of text lines
 * and a list of image paths. Each document is stored as DocSimboli/<nome>.xml under
 * GrigliaUtils.pathBase. Salva chooses a name, then writes the file, replacing any file with that
 * name. Carica reads a file back, and Delete removes one. Rinomina deletes the file under the old
 * name before saving under the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using System.Xml.Serialization;
using System.IO;
using Android.Text.Style;
//using Android.Icu.Util;
//using Android.Nfc;
using Android.Views;
using Base;

namespace DraveBex
{
	[Serializable]
	public class DocumentoSimboli
	{
		public string nome;
		/// <summary>
		/// Default text size used when a document is created; XmlSerializer overwrites it when a
		/// file is loaded.
		/// </summary>
		public float textSize = 3;
		public List<string> testo = new List<string>();
		public List<string> pathImmagine = new List<string>();

		public DocumentoSimboli()
		{
			nome = "";
		}

		/// <summary>
		/// The new name passes through the same character replacement in Salva, so the stored file
		/// name can differ from newName.
		/// </summary>
		public void Rinomina(string newName) {
			var pathbase = new Java.IO.File (GrigliaUtils.pathBase,"DocSimboli");
			if (File.Exists(pathbase.Path + "/" + nome + ".xml")) File.Delete(pathbase.Path + "/" + nome + ".xml");

			nome = newName;
			Salva();
		}

		public void Salva()
		{
			var pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocSimboli");
			pathbase.Mkdirs();

			if (nome == "")
			{
				// Picks the first unused number. If "Documento 1.xml" and "Documento 2.xml" exist,
				// the name becomes "Documento 3".
				int i = 1;
				while (File.Exists(pathbase.Path + "/Documento " + i + ".xml")) i++;
				nome = "Documento " + i;
			}
			else
			{
				// Replaces every invalid file-name or path character with '_', so "a/b" is saved
				// as "a_b.xml".
				char[] charsToTrim = System.IO.Path.GetInvalidFileNameChars().Concat(System.IO.Path.GetInvalidPathChars()).ToArray();
				for (int z = 0; z < charsToTrim.Length; z++)
					nome = nome.Replace(charsToTrim[z], '_');
			}

			if (File.Exists(pathbase.Path + "/" + nome + ".xml")) 	File.Delete(pathbase.Path + "/" + nome + ".xml");

			// Serializes this instance's public fields: nome, textSize, testo and pathImmagine.
			XmlSerializer mySerializer = new XmlSerializer(typeof(DocumentoSimboli));
			FileStream myWriter = new FileStream(pathbase.Path + "/" + nome + ".xml", FileMode.Create,FileAccess.ReadWrite);

			mySerializer.Serialize(myWriter, this);
			myWriter.Flush();
			myWriter.Close();
		}

		/// <summary>
		/// The name is used as given, without Salva's character replacement. It must therefore be
		/// the stored name, for example one Salva has already sanitized.
		/// </summary>
		public static DocumentoSimboli Carica(string nome)
		{
			var pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocSimboli");
			pathbase.Mkdirs();

			if (File.Exists(pathbase.Path + "/" + nome + ".xml"))
			{
				try
				{
					XmlSerializer mySerializer = new XmlSerializer(typeof(DocumentoSimboli));
					StreamReader myFileStream = new StreamReader(pathbase.Path + "/" + nome + ".xml");
					DocumentoSimboli test = (DocumentoSimboli)mySerializer.Deserialize(myFileStream);
					myFileStream.Close();

					return test;
				}
				catch { }
			}
			return null;
		}


		/// <summary>
		/// Does nothing when the file does not exist.
		/// </summary>
		public static void Delete(string nome)
		{
			var pathbase = new Java.IO.File(GrigliaUtils.pathBase,"DocSimboli");
			if (File.Exists(pathbase.Path + "/" + nome + ".xml")) File.Delete(pathbase.Path + "/" + nome + ".xml");
		}
	}

}
