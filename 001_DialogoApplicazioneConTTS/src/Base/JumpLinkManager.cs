/*
 * Stores, per grid, the list of integer ids linked to another grid, as an XML file named after
 * that linked grid inside the grid's Jumps folder. Salva writes the current object and Carica
 * reads back just its id list. The remaining static helpers delegate to CellLinking's shared
 * listing, delete and replace routines.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Base
{
	[System.Serializable]
	public class JumpLinkManager : CellLinking
	{
		#region static co
		public const string DIR = "/Jumps/";

		public void Salva(string pathGrid, string nameOfLinkedGrid, List<int> id)
		{
			Id = id;
			if (!Directory.Exists(pathGrid + DIR))
				Directory.CreateDirectory(pathGrid + DIR);
			// The existing file is removed first because OpenOrCreate does not truncate, so a
			// shorter new XML would otherwise leave old bytes at its end.
			if (File.Exists(pathGrid + DIR + nameOfLinkedGrid + ".xml"))
				File.Delete(pathGrid + DIR + nameOfLinkedGrid + ".xml");
			var mySerializer = new XmlSerializer(typeof(JumpLinkManager));
			using (var myWriter = new FileStream(pathGrid + DIR + nameOfLinkedGrid + ".xml", FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
			{
				try
				{
					mySerializer.Serialize(myWriter, this);
				}
				finally
				{
					myWriter.Flush();
					myWriter.Close();
				}
			}
		}
		public static List<int> Carica(string pathGrid, string nameOfLinkedGrid)
		{
			// Creates the grid folder itself, not its Jumps subfolder; a missing file still
			// returns null.
			if (!Directory.Exists(pathGrid))
			{
				Directory.CreateDirectory(pathGrid);
			}
			if (File.Exists(pathGrid + DIR + nameOfLinkedGrid + ".xml"))
			{
				try
				{
					JumpLinkManager jumpManager;
					XmlSerializer reader = new XmlSerializer(typeof(JumpLinkManager));
					using (StreamReader file = new StreamReader(pathGrid + DIR + nameOfLinkedGrid + ".xml"))
					{
						jumpManager = (JumpLinkManager)reader.Deserialize(file);
						file.Close();
					}
					return jumpManager.Id;
				}
				catch
				{
					// Any read or deserialization failure yields null, the same as a missing file,
					// so callers cannot tell the two apart.
					return null;
				}
			}
			else
			return null;
		}

		public static List<string> NamesOfLinkedGrids(string jumpPath)
		{
			// Delegates to CellLinking with the path exactly as given.
			return NamesOfLink(jumpPath);
		}

		public static void DeleteJump(string jumpPath, string deletedGridName)
		{
			Delete(jumpPath + DIR, deletedGridName);
		}

		public static void DeleteAllJumps(string jumpPath)
		{
			DeleteAllLinks(jumpPath + DIR);
		}

		public static void ReplaceJump(string jumpPath, string oldName, string newName)
		{
			Replace(jumpPath + DIR, oldName, newName);
		} 
		#endregion
	}
}
