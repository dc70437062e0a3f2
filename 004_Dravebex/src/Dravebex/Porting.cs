/*
 * Converts structures saved in the 1.0.0 layout to the current one, in place. PortingAllStructures
 * treats each subfolder of pathBase as a structure and hands it to PortingStructure. That method
 * loads the old structure XML, then each of its grids and each file in its Stili folder. Each item
 * gets creation ShareInfo where missing, its old file is deleted, and the new form is saved.
 * Progress is raised as a percentage before each structure and after each save.
 */
using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Base;

namespace DraveBex
{
	public class PortingProgressEventArgs
	{

		private int progress;

		public int Progress
		{
			get
			{
				return progress;
			}
		}

		public PortingProgressEventArgs (int progress)
		{
			this.progress = progress;
		}

	}

	public class PortingCompleteEventArgs : EventArgs
	{

		private Android.App.Result result;

		public Android.App.Result Result
		{
			get
			{
				return result;
			}
		}

		public PortingCompleteEventArgs (Android.App.Result result)
		{
			this.result = result;
		}

	}

	public class Porting
	{

		public const string VERSION10 = "1.0.0";

		public event EventHandler<PortingProgressEventArgs> PortingProgress;
		public event EventHandler<PortingCompleteEventArgs> PortingCompleted;

		protected virtual void OnProgressChanged (PortingProgressEventArgs e)
		{
			if (PortingProgress != null) {
				PortingProgress (this, e);
			}
		}

		protected virtual void OnPortingCompleted (PortingCompleteEventArgs e)
		{
			if (PortingCompleted != null) {
				PortingCompleted (this, e);
			}
		}


		private Context context;
		private string pathBase = "";
		private string versionFrom = VERSION10;
		private int actualProgress = 0;
		private int numberOfStructures = 1;
		private int actualNumberOfStructures = 0;

		public Porting (string pathBase, string version, Context ctx)
		{
			this.pathBase = pathBase;
			this.versionFrom = version;
			this.context = ctx;
		}

		public void PortingAllStructures ()
		{
			// Any other version makes this do nothing.
			switch (this.versionFrom) {
			case VERSION10:
				var folderArray = Directory.GetDirectories (this.pathBase);
				// With no subfolders the loop never runs, so a zero count is never divided by.
				numberOfStructures = folderArray.Length;
				foreach (var folder in folderArray) {
					this.PortingStructure (folder);
					actualNumberOfStructures ++;
				}
				break;
			}
		}

		public void PortingStructure (string pathStructure)
		{
			// Each structure owns an equal share of 100, split into 2 + grid-count steps. With 4
			// structures, the second runs from 25 to 50 and, with 3 grids, steps by 25 / 5 = 5.
			// Integer division can leave it short: 3 structures and 2 grids give steps of 8 ending
			// at 32, and the next structure restarts at 33.
			actualProgress = 100 * actualNumberOfStructures / numberOfStructures;
			int nextActualProgress = 100 * (actualNumberOfStructures + 1) / numberOfStructures;
			int diffProgress = nextActualProgress - actualProgress;
			string[] pathSplitted = pathStructure.Split (new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			// The structure name is the folder's last path segment, and the old file is <name>.xml
			// inside it.
			string nameFile = pathSplitted [pathSplitted.Length - 1].Replace ("/", "");
			string pathXML = pathStructure + "/" + nameFile + ".xml";
			if (File.Exists (pathXML)) {
				this.OnProgressChanged (new PortingProgressEventArgs (actualProgress));
				Structure sruttura = Structure.CaricaOldXML (pathStructure, pathXML);
				int numberOfGrids = sruttura != null ? sruttura.griglie.ListaNomi.Count : 0;
				int step = diffProgress / (2 + numberOfGrids);
				// Points the shared GrigliaUtils.pathStrutture at this folder before anything is
				// saved.
				GrigliaUtils.pathStrutture = pathStructure;
				if (sruttura != null) {
					if (sruttura.ShareInfo == null) {
						sruttura.ShareInfo = new ShareInfo ();
						sruttura.ShareInfo.Created (DateTime.Now);
					}
					File.Delete (pathXML); //Cancellare questa riga per tenere il vecchio XML dentro la cartella
					sruttura.SalvaSoloXML ();
					actualProgress += step;
					this.OnProgressChanged (new PortingProgressEventArgs (actualProgress));
				}
				string pathGrids = pathStructure + "/Griglie/";
				// If the structure did not load, its grids are skipped, but styles are still
				// converted and progress still advances one step.
				if (sruttura != null)
				foreach (string griglie in sruttura.griglie.ListaNomi) {
					this.PortingGrid (pathStructure, pathGrids + griglie, griglie);
					actualProgress += step;
					this.OnProgressChanged (new PortingProgressEventArgs (actualProgress));
				}
				string pathStyles = pathStructure + "/Stili/";
				// Directory.GetFiles throws when the Stili folder does not exist.
				var styles = Directory.GetFiles (pathStyles);
				foreach (var style in styles) {
					this.PortingStyle (style);
				}
				actualProgress += step;
				this.OnProgressChanged (new PortingProgressEventArgs (actualProgress));
			}
		}

		private void PortingGrid (string pathStruttura, string pathGrid, string gridName)
		{
			// Each grid lives in Griglie/<grid>/<grid>.xml. The grid and each of its cells get
			// ShareInfo if absent, and the result is saved with the structure folder's path.
			string pathxml = pathGrid + "/" + gridName + ".xml";
			if (File.Exists (pathxml)) {
				Grid griglia = Grid.CaricaOldXml (pathxml, this.context);
				if (griglia != null) {
					if (griglia.ShareInfo == null) {
						griglia.ShareInfo = new ShareInfo ();
						griglia.ShareInfo.Created (DateTime.Now);
					}
					foreach (var cella in griglia.viewCelle) {
						if (cella.ShareInfo == null) {
							cella.ShareInfo = new ShareInfo ();
							cella.ShareInfo.Created (DateTime.Now);
						}
					}
					File.Delete (pathxml); //Cancellare questa riga per tenere il vecchio XML dentro la cartella
					griglia.SalvaSoloXMLin (pathStruttura);
				}
			}
		}

		private void PortingStyle (string pathStyle)
		{
			if (File.Exists (pathStyle)) {
				Shape stile = Shape.CaricaOldXml (pathStyle);
				string name = stile != null ? stile.name : null;
				if (stile != null) {
					if (stile.ShareInfo == null) {
						stile.ShareInfo = new ShareInfo ();
						stile.ShareInfo.Created (DateTime.Now);
					}
					File.Delete (pathStyle); //Cancellare questa riga per tenere il vecchio XML dentro la cartella
					// The converted style is written back to the path the old file had, under the
					// style's own name.
					stile.SalvaIn (this.context, pathStyle, name);
				}
			}
		}

	}

}
