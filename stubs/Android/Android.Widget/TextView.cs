// Stand-in for Android.Widget.TextView (Mono.Android): a view showing text. It keeps its text, hint,
// size, colour, typeface and gravity; setting the text raises the TextChanged events and calls the
// text watchers, as on Android. Layout files give it android:text / android:hint (literal or @string/).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string t = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "text");
            if (t != null) text = ResourceText(t);
            string h = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "hint");
            if (h != null) Hint = ResourceText(h);
            string size = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "textSize");
            if (size != null) TextSize = LayoutInflater.ParseDimension(size);
            string color = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "textColor");
            // Only literal # colours are read; an @color/ reference is skipped, unlike Android,
            // which resolves it.
            if (color != null && color.StartsWith("#")) CurrentTextColor = Android.Graphics.Color.ParseColor(color).ToArgb();
        }

        /// <summary>A text attribute: literal, or @string/name read from the app's strings.</summary>
        string ResourceText(string value)
        {
            if (!value.StartsWith("@string/")) return value;
            int id = Android.Runtime.ResourceIdManager.IdOf("string", value.Substring(8));
            return Context.Resources.GetString(id);
        }

        public virtual string Text
        {
            get => text;
            set => SetText(value ?? "");
        }

        public void SetText(string value) => SetText(value, BufferType.Normal);

        public void SetText(string value, BufferType type)
        {
            value ??= "";
            string old = text;
            text = value;
            var seq = new Java.Lang.String(value);
            OnTextChanged(seq, 0, old.Length, value.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(seq, 0, old.Length, value.Length));
            var editable = new Editable(this);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            RequestLayout();
            Invalidate();
        }

        public void SetText(int resid) => SetText(Context.Resources.GetString(resid));

        public void SetText(Java.Lang.ICharSequence text, BufferType type) => SetText(text?.ToString(), type);

        public void Append(string text) => SetText(this.text + text);

        public void Append(Java.Lang.ICharSequence text) => Append(text?.ToString());

        /// <summary>Lines of text (explicit line breaks; the stand-in does not wrap).</summary>
        public int LineCount => Math.Max(1, text.Split('\n').Length);

        /// <summary>The text's line layout (Android's getLayout).</summary>
        public new Android.Text.Layout Layout => new Android.Text.Layout(this);

        int lines;

        /// <summary>
        /// The count is stored but never used in sizing, unlike Android, where setLines makes the
        /// view exactly that many lines tall.
        /// </summary>
        public void SetLines(int lines) { this.lines = lines; RequestLayout(); }

        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }

        public bool TextIsSelectable { get; private set; }

        public void SetTextIsSelectable(bool selectable) { TextIsSelectable = selectable; }

        public void SetRawInputType(InputTypes type) { InputType = type; }

        public bool CursorVisible { get; private set; } = true;

        public void SetCursorVisible(bool visible) { CursorVisible = visible; }

        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        internal string Hint { get; set; }

        /// <summary>Text size in pixels (Android's getTextSize); 14sp by default.</summary>
        public float TextSize { get; set; } = 14f;

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            // Every unit but Px is scaled by Density alone, unlike Android, which applies the font
            // scale for sp and a physical conversion for pt, in and mm.
            TextSize = unit == ComplexUnitType.Px ? size : size * DisplayMetrics.Device.Density;
            RequestLayout();
        }

        internal int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);

        public void SetTextColor(Color color) { CurrentTextColor = color.ToArgb(); Invalidate(); }

        public Typeface Typeface { get; set; }

        public void SetTypeface(Typeface tf) { Typeface = tf; RequestLayout(); }

        /// <summary>
        /// The style is ignored, unlike Android, which applies or synthesizes bold and italic for
        /// it.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; RequestLayout(); }

        public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

        public void SetGravity(GravityFlags gravity) { Gravity = gravity; }

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public int MaxWidth { get; private set; } = int.MaxValue;
        public int MaxHeight { get; private set; } = int.MaxValue;

        public void SetMaxWidth(int maxpixels) { MaxWidth = maxpixels; RequestLayout(); }
        public void SetMaxHeight(int maxpixels) { MaxHeight = maxpixels; RequestLayout(); }

        /// <summary>
        /// Width is guessed from character counts, not measured with the font as on Android.
        /// </summary>
        internal override int ContentWidth => Math.Min(MaxWidth, (int)Math.Ceiling(LongestLine() * TextSize * 0.55f));

        internal override int ContentHeight => Math.Min(MaxHeight, (int)Math.Ceiling(Math.Max(1, text.Split('\n').Length) * TextSize * 1.2f));

        int LongestLine()
        {
            int max = 0;
            foreach (var line in (text.Length > 0 ? text : Hint ?? "").Split('\n')) max = Math.Max(max, line.Length);
            return max;
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Empty text draws nothing, not even the hint, which Android shows in its place.
            if (text.Length == 0) return;
            var paint = new Paint(PaintFlags.AntiAlias) { Color = new Color(CurrentTextColor), TextSize = TextSize };
            if (Typeface != null) paint.SetTypeface(Typeface);
            float y = PaddingTop + TextSize;
            foreach (var line in text.Split('\n'))
            {
                canvas.DrawText(line, PaddingLeft, y, paint);
                y += TextSize * 1.2f;
            }
        }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        /// <summary>The text of a TextView as an IEditable, handed to AfterTextChanged.</summary>
        sealed class Editable : Java.Lang.Object, IEditable
        {
            readonly TextView owner;
            public Editable(TextView owner) { this.owner = owner; }
            public int Length() => owner.text.Length;
            public char CharAt(int index) => owner.text[index];
            public void Clear() => owner.SetText("");
        }
    }
}
