/*
 * A ProgressDialog with a fixed icon that stays open until Completed is true. It also runs an
 * optional action once shown, having registered itself as its own show listener during
 * construction.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Media;
using Android.Widget;
using Android.Database;
using Android.Util;
using Android.Net;
using Android.Provider;
//using Norberia.Core;

namespace DraveBex
{
    public class DialogProgress : ProgressDialog, IDialogInterfaceOnShowListener
    {
        public bool Completed
        {
            get { return completed; }
            set { completed = value; }
        }

        bool completed = false;
        public Action OnShowAction
        {
            set { onShowAction = value; }
        }
        Action onShowAction = null;

        public DialogProgress(Context context) : base(context)
		{ 
			Initialize ();
		}

        protected virtual void Initialize()
        {
            this.SetIcon(Resource.Drawable.dialog_icon);
            SetOnShowListener(this);
        }

        public override void Show()
        {
            base.Show();
        }

        /// <summary>
        /// Calls made before Completed is set are dropped, not deferred, so the caller must set
        /// Completed and then call Dismiss again.
        /// </summary>
        public override void Dismiss()
        {
            if(Completed)
                base.Dismiss();
        }

        /// <summary>
        /// Runs on the show event and does nothing when no action has been set.
        /// </summary>
        public void OnShow(IDialogInterface dialog)
        {
            if (onShowAction != null)
            {
                onShowAction();
            }
        }

        public override bool IsShowing
        {
            get { return base.IsShowing; }
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
        }
    }
}
