// Stand-in for Android.Database.CursorWrapper (Mono.Android): a cursor handing every call on to another.
namespace Android.Database
{
    public class CursorWrapper : Java.Lang.Object, ICursor
    {
        private readonly ICursor cursor;

        public CursorWrapper(ICursor cursor) { this.cursor = cursor; }

        public int Count => cursor.Count;
        public int ColumnCount => cursor.ColumnCount;
        public bool MoveToFirst() => cursor.MoveToFirst();
        public bool MoveToNext() => cursor.MoveToNext();
        public int GetColumnIndex(string columnName) => cursor.GetColumnIndex(columnName);
        public int GetColumnIndexOrThrow(string columnName) => cursor.GetColumnIndexOrThrow(columnName);
        public string GetString(int columnIndex) => cursor.GetString(columnIndex);
        public void Close() => cursor.Close();

        protected override void Dispose(bool disposing)
        {
            // Disposing closes the wrapped cursor in this stub. In Mono.Android, Dispose only
            // releases the Java peer and leaves the cursor open.
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
