/*
 * Keeps, per grid, the list of integer ids linked to each shape, as one XML file per shape id in
 * the grid's Shapes folder. Salva serializes the current object under the shape id, and Carica
 * returns the stored list or null. The static helpers convert shape ids to and from file names and
 * delegate to CellLinking's listing, delete and replace routines. ReplaceShapes renumbers a whole
 * set of shapes at once.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Base
{
	[System.Serializable]
	public class ShapeLinkManager : CellLinking
	{
		#region statics
		public const string DIR = "/Shapes/";

		public void Salva(string pathGrid, int idOfLinkedShape, List<int> id)
		{
			Id = id;
			if (!Directory.Exists(pathGrid + DIR))
				Directory.CreateDirectory(pathGrid + DIR);
			// Deleting first keeps a shorter new file from leaving old bytes behind, since
			// OpenOrCreate does not truncate.
			if (File.Exists(pathGrid + DIR + idOfLinkedShape + ".xml"))
				File.Delete(pathGrid + DIR + idOfLinkedShape + ".xml");
			var mySerializer = new XmlSerializer(typeof(ShapeLinkManager));
			using (var myWriter = new FileStream(pathGrid + DIR + idOfLinkedShape + ".xml", FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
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
		public static List<int> Carica(string pathShapeLink, string idOfLinkedShape)
		{
			if (!Directory.Exists(pathShapeLink))
			{
				Directory.CreateDirectory(pathShapeLink);
			}
			if (File.Exists(pathShapeLink + DIR + idOfLinkedShape + ".xml"))
			{
				try
				{
					ShapeLinkManager shapeManager;
					XmlSerializer reader = new XmlSerializer(typeof(ShapeLinkManager));
					using (StreamReader file = new StreamReader(pathShapeLink + DIR + idOfLinkedShape + ".xml"))
					{
						shapeManager = (ShapeLinkManager)reader.Deserialize(file);
						file.Close();
					}
					return shapeManager.Id;
				}
				catch
				{
					// Any read or deserialization failure returns null, just like a missing file.
					return null;
				}
			}
			else
			return null;
		}

		public static List<int> NamesOfLinkedShapes(string shapePath)
		{
			List<string> namesShape = NamesOfLink(shapePath);
			List<int> id = new List<int>();
			// File names that are not integers are skipped, so "7" gives 7 and "abc" is dropped.
			foreach (string n in namesShape)
				try
				{
					Java.Lang.Integer I = new Java.Lang.Integer(n);
					id.Add(I.IntValue());
				}
				catch { }
			return id;
		}

		public static void DeleteShape(string shapePath, int deletedShapeId)
		{
			Delete(shapePath + DIR, deletedShapeId.ToString());
		}

		public static void DeleteAllShapeLink(string shapePath)
		{
			DeleteAllLinks(shapePath + DIR);
		}

		public static void ReplaceShape(string shapePath, int oldId, int newId)
		{
			Replace(shapePath + DIR, oldId.ToString(), newId.ToString());
		}

		public static void ReplaceShapes(List<int> oldShapesId, List<int> newShapesId, string shapePath)
		{
			List<ShapeLinkManager> temporaneo = new List<ShapeLinkManager>();
			for (int i = 0; i < oldShapesId.Count; i++)
			{
				temporaneo.Add(new ShapeLinkManager());
				temporaneo[i].Id = ShapeLinkManager.Carica(shapePath, oldShapesId[i].ToString());
			}
			// Every old list has already been read into memory before this call, so overlapping
			// ids, such as a swap of 1 and 2, keep both lists.
			DeleteAllShapeLink(shapePath);
			for (int i = 0; i < oldShapesId.Count; i++)
			{
				// Old ids that had no stored list are not recreated under their new id.
				if (temporaneo[i].Id != null)
				{
					// Ids are paired by index, so newShapesId must have at least as many entries
					// as oldShapesId.
					temporaneo[i].Salva(shapePath, newShapesId[i], temporaneo[i].Id);
				}
			}
		}
		#endregion
	}
}
