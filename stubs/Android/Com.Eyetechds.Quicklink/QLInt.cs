// Stand-in for Com.Eyetechds.Quicklink.QLInt (EyeTech QuickLink SDK binding): an int passed by reference.
namespace Com.Eyetechds.Quicklink
{
    public class QLInt : Java.Lang.Object
    {
        int value;

        public QLInt() { }

        public QLInt(int value) { this.value = value; }

        public int Get() => value;

        public void Set(int value) { this.value = value; }

        public override bool Equals(object obj) => obj is QLInt q ? q.value == value : obj is int i && i == value;

        public override int GetHashCode() => value;

        public override string ToString() => value.ToString();
    }
}
