/*
 * Plain mutable struct grouping a view, a string list, a float and an int.
 */
using Android.Views;
using System.Collections.Generic;

namespace DialogoBuilderLib
{
    public struct ComandoScelto
    {
        public View v;
        public List<string> cmd;
        public float posy;
        public int verso;
    }
}
