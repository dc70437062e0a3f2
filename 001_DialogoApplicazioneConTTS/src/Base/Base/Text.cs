using System;

namespace Base
{
    /// <summary>
    /// Testo di una cella o di un banco e la sua formattazione.
    /// </summary>
    [Serializable]
    public class Text
    {
        public bool vertical = false;
        public string fontName = "Default";
        public float fontSize = 10;
        public int argb_fontColor = Android.Graphics.Color.Black.ToArgb();
        public bool overImage = true;
        public Position position = Position.Down;
        public bool strikeout = false;
        public bool bold = false;
        public bool italic = false;
        public bool underline = false;
        public string textContent = "";

        public Text()
        {
        }
    }
}
