/*
 * Adds no behaviour to ViewStructPopup: the constructor passes the activity, titles, grid flag and
 * result callback unchanged to the base.
 */
using System;
using Android.App;
using DraveBex;
using Base;
using Android.Views;
using Android.Widget;

namespace DialogoBuilderLib
{
	public class BuilderViewStructPopup : DraveBex.ViewStructPopup
	{
		public BuilderViewStructPopup (Activity parentActivity, string title, string subtitle, bool showGrids, Action<Result> callback) : base(parentActivity,title,subtitle,showGrids,callback)
		{
		}
	}
}
