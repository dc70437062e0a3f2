// Stand-in for Com.Eyetechds.Quicklink.QLBoolean (EyeTech QuickLink SDK binding): a bool passed by reference.
namespace Com.Eyetechds.Quicklink
{
    public class QLBoolean : Java.Lang.Object
    {
        bool value;

        public QLBoolean() { }

        public QLBoolean(bool value) { this.value = value; }

        public bool Get() => value;

        public void Set(bool value) { this.value = value; }

        public override bool Equals(object obj) => obj is QLBoolean q ? q.value == value : obj is bool b && b == value;

        public override int GetHashCode() => value ? 1 : 0;

        public override string ToString() => value ? "true" : "false";
    }
}
