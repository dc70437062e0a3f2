/*
 * Keeps a list of integer ids for a cell and offers static helpers for a folder of XML files:
 * listing their base names, deleting one file, deleting the whole folder and renaming one. The
 * helpers build file paths by joining path, name and ".xml" with nothing in between, so path must
 * already end with a separator.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Base
{
    [System.Serializable]
    public class CellLinking
    {
        protected List<int> id = new List<int>();

        public List<int> Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Returns the text after the last '/' of each file path with ".xml" removed; for example
        /// ".../links/home.xml" gives "home". Directory.GetFiles throws if the folder does not
        /// exist.
        /// </summary>
        public static List<string> NamesOfLink(string path)
        {
            string[] categories = Directory.GetFiles(path);
            List<string> names = new List<string>();
            foreach (string categ in categories)
            {
                string[] splitted = categ.Split(new char[] { '/' });
                names.Add(splitted[splitted.Length - 1].Replace(".xml", ""));
            }
            return names;
        }

        public static void Delete(string path, string deletedName)
        {
            if (File.Exists(path + deletedName +".xml"))
                File.Delete(path + deletedName + ".xml");
        }

        public static void DeleteAllLinks(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Renames oldName.xml to newName.xml. A missing source does nothing, and a failed move,
        /// for instance when the target already exists, is caught and only logged to the console.
        /// </summary>
        public static void Replace(string path, string oldName, string newName)
        {
            try
            {
                if (File.Exists(path + oldName + ".xml"))
                {
                    File.Move(path + oldName + ".xml", path + newName + ".xml");
                    System.Console.WriteLine("File Moved: " + oldName + " in " + newName + ".");
                }
            }
            catch
            {
                System.Console.WriteLine("FileMove Failed: " + oldName + " in " + newName + ". New Name exists? " +
                File.Exists(path+ newName +".xml").ToString());
            }
        }

    }
}
