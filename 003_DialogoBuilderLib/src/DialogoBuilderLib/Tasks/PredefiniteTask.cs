using System;
using Android.OS;
using Android.Content;
using DraveBex;
using Base;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Riempie la griglia in modifica con una disposizione predefinita di celle (1x1 ... 8x5).
	/// </summary>
	internal class PredefiniteTask : AsyncTask<int, int, int>
	{
		private GrigliaView grigliaView;
		private int nH, nV;
		private Grid griglia;
		private GrigliaActivity activity;
		private Context ctx;
		private DialogProgress pd;

		public PredefiniteTask(GrigliaView grigliaView, int nH, int nV, Grid griglia, GrigliaActivity activity, Context ctx)
		{
			this.grigliaView = grigliaView;
			this.nH = nH;
			this.nV = nV;
			this.griglia = griglia;
			this.activity = activity;
			this.ctx = ctx;
			pd = new DialogProgress(ctx);
		}

		protected override void OnPreExecute()
		{
			pd.SetMessage(ctx.Resources.GetString(Resource.String.pdMsgBuildingGrid));
			pd.Show();
		}

		protected override int RunInBackground(params int[] @params)
		{
			return 0;
		}

		protected override void OnPostExecute(int result)
		{
			//le celle sono viste: si creano sul thread principale
			griglia.creaPredefinite(grigliaView, nH, nV, ctx);
			grigliaView.primoDisegno = true;
			grigliaView.Invalidate();
			activity.ChangeButtons(false);
			pd.Completed = true;
			pd.Dismiss();
		}
	}
}
