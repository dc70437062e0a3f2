/*
 * Drawing-tool contract: reports its tool id, paints to a Canvas, clears, and takes touch down,
 * move and up coordinates.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Object = Java.Lang.Object;

namespace DialogoBuilderLib
{
    public interface IPainterTool
    {
        int getTool();
        void draw(Canvas canvas);
        bool hasDraw();
        void cleanAll();
        void touchDown(float x, float y);
        void touchMove(float x, float y);
        void touchUp(float x, float y);

    }
}
