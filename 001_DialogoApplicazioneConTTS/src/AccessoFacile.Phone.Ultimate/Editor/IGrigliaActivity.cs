/*
 * Abstract Android activity base that declares, without implementing, what a grid-editing screen
 * must supply: the grid, button state changes, hiding empty cells, offsets and the recording of
 * operations with pending parameters.
 */
using Android.App;
using System.Collections.Generic;
using Android.Widget;

namespace Base
{
	public abstract class IGrigliaActivity : Activity
	{
		public abstract Grid Griglia();
		public abstract void ChangeButtons(bool cellIsSelected);
		public abstract void ChangeEditDimButton(bool enable);
		public abstract void HideBoxes(List<CellaVuotaView> zeri);
		public abstract void LongClickOnCell();
		public abstract int GetOffsetX();
		public abstract int GetOffsetY();
		public abstract void AddOperation (OperationType t, object param1, params object[] param2);
		public abstract void ReplaceOperation(object param1);
		public abstract void SetPendingParams(params object[] pendingParams);
		public abstract object[] GetPendingParams();
	}
}
