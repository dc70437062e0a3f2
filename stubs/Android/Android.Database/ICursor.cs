// Stand-in for Android.Database.ICursor (Mono.Android): android.database.Cursor, rows of a query result.
using System;

namespace Android.Database
{
    public interface ICursor : Java.IO.ICloseable, IDisposable
    {
        int Count { get; }
        int ColumnCount { get; }
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
    }
}
