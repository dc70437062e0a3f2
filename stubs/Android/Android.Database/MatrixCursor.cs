// Stand-in for Android.Database.MatrixCursor (Mono.Android): a cursor over rows held in memory, as a
// content provider answers a query (the stand-in's media provider, Android.Content.ContentResolver).
using System;
using System.Collections.Generic;

namespace Android.Database
{
    internal sealed class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] columns;
        private readonly List<string[]> rows;
        private int position = -1;

        internal MatrixCursor(string[] columns, List<string[]> rows)
        {
            this.columns = columns;
            this.rows = rows;
        }

        public int Count => rows.Count;
        public int ColumnCount => columns.Length;

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        public bool MoveToNext()
        {
            if (position < rows.Count) position++;
            return position < rows.Count;
        }

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            int i = GetColumnIndex(columnName);
            if (i < 0) throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");
            return i;
        }

        public string GetString(int columnIndex)
        {
            if (position < 0 || position >= rows.Count) throw new Java.Lang.IndexOutOfBoundsException("Index " + position + " requested, with a size of " + rows.Count);
            // A column index outside the row throws .NET's IndexOutOfRangeException here, where
            // Android's MatrixCursor throws CursorIndexOutOfBoundsException.
            return rows[position][columnIndex];
        }

        public void Close() { }
    }
}
