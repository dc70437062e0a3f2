using System;
using Android.App;
using DialogoBuilderLib;

namespace DialogoLite
{
    /// <summary>
    /// Visualizzatore di strutture e griglie della versione Lite
    /// </summary>
    public class LiteViewStructPopup : BuilderViewStructPopup
    {
        public LiteViewStructPopup(Activity parentActivity, string title, string subtitle, bool showGrids, Action<Result> callback) : base(parentActivity, title, subtitle, showGrids, callback)
        {
        }
    }
}
