/*
 * Cell type whose view is forced to the LiveView type, whether it is built from serialized data or
 * copied onto an existing view. The view gets a black Rounded(0) style, predefined style -1 and
 * long clicks disabled.
 */
using Android.Content;
using Android.Graphics;
using System;

namespace Base
{
	public class LiveView : Cell
	{
		public LiveView()
		{
		}

		public LiveView(CellaView cellaView) : base(cellaView)
		{
		}

		 #region overrides

		public override CellaView SerializableCellaToCella(Context ctx, string nomeGriglia)
		{
			CellaView _cv = base.SerializableCellaToCella(ctx, nomeGriglia);
			// These values are set after the base call, so they replace whatever style the base
			// class produced.
			_cv.stilePredefinito = -1;
			_cv.stile = new Rounded(0);
			_cv.stile.bordo = Color.Black;
			_cv.stile.interno = Color.Black;
			_cv.stile.esterno = Color.Black;
			_cv.tipo = TipoCella.LiveView;
			_cv.LongClickable = false;
			return _cv;
		}

		public override CellaView CopyTo(CellaView cv, string nomeGriglia)
		{
			cv = base.CopyTo(cv, nomeGriglia);
			cv.tipo = TipoCella.LiveView;
			cv.stilePredefinito = -1;
			cv.stile = new Rounded(0);
			cv.stile.bordo = Color.Black;
			cv.stile.esterno = Color.Black;
			cv.stile.interno = Color.Black;
			cv.LongClickable = false;
			return cv;
		} 
		#endregion
	}
}
