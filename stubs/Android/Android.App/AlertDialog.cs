// Stand-in for Android.App.AlertDialog (Mono.Android): a dialog with a title, a message or a custom
// view, a list of items and up to three buttons. Its buttons are real Button views: PerformClick on
// one (GetButton) calls the handler and dismisses the dialog, as on Android.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Builds its content once, on create or first show, as a vertical LinearLayout of title,
    /// message, list items, custom view and buttons, and builds it again on the next show after
    /// SetButton; unlike Android, icons and builder themes are ignored.
    /// </summary>
    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        public const int ThemeHoloDark = 2;

        readonly SortedDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons =
            new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        readonly Dictionary<int, Button> buttonViews = new Dictionary<int, Button>();
        string[] items;
        EventHandler<DialogClickEventArgs> itemHandler;
        View customView;
        bool built;

        protected internal AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }

        /// <summary>The list items set with SetItems (null if none).</summary>
        public IReadOnlyList<string> Items => items;

        public void SetMessage(string message) { Message = message; }

        /// <summary>
        /// This stub drops the icon, in both overloads; Android shows it in the dialog's title.
        /// </summary>
        public void SetIcon(Drawable icon) { }

        public void SetIcon(int resId) { }

        public void SetView(View view) { customView = view; }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonPositive, text, handler);

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonNegative, text, handler);

        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonNeutral, text, handler);

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttons[whichButton] = (text, handler);
            built = false;
        }

        /// <summary>The button (ButtonPositive/Negative/Neutral) of a shown dialog, or null.</summary>
        public Button GetButton(int whichButton) => buttonViews.TryGetValue(whichButton, out var b) ? b : null;

        /// <summary>The texts of the buttons, by which.</summary>
        public IReadOnlyDictionary<int, string> ButtonTexts
        {
            get { var d = new Dictionary<int, string>(); foreach (var kv in buttons) d[kv.Key] = kv.Value.Text; return d; }
        }

        /// <summary>A tap on a list item: the handler runs and the dialog is dismissed.</summary>
        void PerformItemClick(int index)
        {
            itemHandler?.Invoke(this, new DialogClickEventArgs(index));
            Dismiss();
        }

        protected internal override void OnCreate(Bundle savedInstanceState) { Build(); }

        public override void Show()
        {
            if (!built) Build();
            base.Show();
        }

        /// <summary>Makes the dialog's views: title, message, custom view, items, buttons.</summary>
        void Build()
        {
            built = true;
            if (customView == null && Message == null && items == null && buttons.Count == 0 && Window.ContentView != null) return;
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (Title != null) root.AddView(new TextView(Context) { Text = Title });
            if (Message != null) root.AddView(new TextView(Context) { Text = Message });
            if (items != null)
                for (int i = 0; i < items.Length; i++)
                {
                    int index = i;
                    var tv = new TextView(Context) { Text = items[i] };
                    tv.Click += (s, e) => PerformItemClick(index);
                    root.AddView(tv);
                }
            if (customView != null && customView.Parent == null) root.AddView(customView);
            buttonViews.Clear();
            foreach (var kv in buttons)
            {
                int which = kv.Key;
                var handler = kv.Value.Handler;
                var b = new Button(Context) { Text = kv.Value.Text };
                b.Click += (s, e) =>
                {
                    handler?.Invoke(this, new DialogClickEventArgs(which));
                    Dismiss();
                };
                buttonViews[which] = b;
                root.AddView(b);
            }
            if (root.ChildCount > 0) Window.SetContentView(root);
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            string title, message;
            View view;
            string[] items;
            EventHandler<DialogClickEventArgs> itemHandler;
            readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();

            public Builder(Context context) { this.context = context; }

            /// <summary>
            /// This stub ignores the theme; Android styles the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }

            public Context Context => context;

            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetTitle(int titleId) { title = context.Resources.GetString(titleId); return this; }
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetMessage(int messageId) { message = context.Resources.GetString(messageId); return this; }
            /// <summary>
            /// Both icon setters only return the builder and keep no icon, unlike Android, which
            /// passes it to the dialog's title.
            /// </summary>
            public Builder SetIcon(Drawable icon) => this;
            public Builder SetIcon(int iconId) => this;
            public Builder SetView(View view) { this.view = view; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((ButtonPositive, text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((ButtonNegative, text, handler)); return this; }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { this.items = items; itemHandler = handler; return this; }

            public Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener)
            {
                this.items = items;
                itemHandler = listener == null ? null : (s, e) => listener.OnClick((IDialogInterface)s, e.Which);
                return this;
            }

            public AlertDialog Create()
            {
                var d = new AlertDialog(context);
                if (title != null) d.SetTitle(title);
                d.Message = message;
                d.customView = view;
                d.items = items;
                d.itemHandler = itemHandler;
                foreach (var b in buttons) d.SetButton(b.Which, b.Text, b.Handler);
                return d;
            }

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }
}
