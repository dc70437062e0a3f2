using System;
using System.IO;
using System.Xml.Serialization;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Un'etichetta dei pittogrammi PACS: una parola e i file che la rappresentano (un file xml nella cartella Tags).
	/// </summary>
	[Serializable]
	public class PacsTag
	{
		public string name;
		public string[] files = new string[0];

		/// <summary>
		/// Never returns null. A missing name comes from the file name and a missing list becomes
		/// empty. Any read or parse error gives an empty tag named after the file.
		/// </summary>
		public static PacsTag Load(string file)
		{
			try
			{
				XmlSerializer reader = new XmlSerializer(typeof(PacsTag));
				using (StreamReader sr = new StreamReader(file))
				{
					PacsTag t = (PacsTag)reader.Deserialize(sr);
					if (t.name == null)
						t.name = Path.GetFileNameWithoutExtension(file);
					if (t.files == null)
						t.files = new string[0];
					return t;
				}
			}
			catch
			{
				return new PacsTag() { name = Path.GetFileNameWithoutExtension(file) };
			}
		}
	}
}
