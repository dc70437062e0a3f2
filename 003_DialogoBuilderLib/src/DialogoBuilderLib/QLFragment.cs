using System;

using Android.App;
using Android.Graphics;
using Android.OS;
using Com.Eyetechds.Quicklink;
using Java.Util.Concurrent.Atomic;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Base delle schede dell'eye tracker (calibrazione, test, controllo oculare, live view):
    /// il dispositivo QuickLink è uno solo per tutte le schede, come lo stato della calibrazione.
    /// </summary>
    public class QLFragment : Fragment
    {
        public static QLDevice qlDevice = null;
        public static bool isStarted = false;
        public static Bitmap scoresBitmap = null;
        public static bool isCalibrated = false;
        //0 = 5 punti, 1 = 9 punti, 2 = 16 punti
        public static AtomicInteger calibrationType = new AtomicInteger(0);

        protected string objectName = "QLFragment";
        protected Handler deviceMessageHandler;

        public QLFragment()
        {
            deviceMessageHandler = new DeviceMessageHandler(this);
        }

        //i messaggi di QLDevice.Enumerate: un dispositivo trovato diventa quello di tutte le schede
        class DeviceMessageHandler : Handler
        {
            QLFragment fragment;

            public DeviceMessageHandler(QLFragment fragment) : base(Looper.MainLooper)
            {
                this.fragment = fragment;
            }

            public override void HandleMessage(Message msg)
            {
                QLDevice trovato = msg.Obj as QLDevice;
                if (trovato == null)
                    return;
                qlDevice = trovato;
                qlDevice.Start();
                isStarted = true;
                Console.WriteLine(fragment.objectName + ": " + trovato);
            }
        }
    }
}
