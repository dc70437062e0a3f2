using System;

namespace Base
{
    /// <summary>
    /// Coordinate (colonna X, riga Y) di uno zero d'angolo di una cella nella griglia.
    /// </summary>
    [Serializable]
    public class Index
    {
        public int X;
        public int Y;

        public Index()
        {
        }
    }
}
