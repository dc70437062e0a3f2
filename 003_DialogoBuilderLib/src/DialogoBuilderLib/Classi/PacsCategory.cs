using System;
using System.IO;
using System.Xml.Serialization;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Una categoria dei pittogrammi PACS: il nome e i file che ne fanno parte (un file xml nella cartella Categorie).
	/// </summary>
	[Serializable]
	public class PacsCategory
	{
		public string name;
		public string[] filesOnThisCategory = new string[0];

		/// <summary>
		/// Never returns null. A missing name comes from the file name and a missing list becomes
		/// empty. Any read or parse error gives an empty category named after the file.
		/// </summary>
		public static PacsCategory Load(string file)
		{
			try
			{
				XmlSerializer reader = new XmlSerializer(typeof(PacsCategory));
				using (StreamReader sr = new StreamReader(file))
				{
					PacsCategory c = (PacsCategory)reader.Deserialize(sr);
					if (c.name == null)
						c.name = Path.GetFileNameWithoutExtension(file);
					if (c.filesOnThisCategory == null)
						c.filesOnThisCategory = new string[0];
					return c;
				}
			}
			catch
			{
				return new PacsCategory() { name = Path.GetFileNameWithoutExtension(file) };
			}
		}

		//salva la categoria nella cartella delle categorie, nel file col suo nome
		public void Save(string path)
		{
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
			// Example: path "Categorie/" and name "animali" give "Categorie/animali.xml".
			// FileMode.Create overwrites an existing file.
			string file = path.TrimEnd('/') + "/" + name + ".xml";
			XmlSerializer writer = new XmlSerializer(typeof(PacsCategory));
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
				writer.Serialize(fs, this);
		}
	}
}
