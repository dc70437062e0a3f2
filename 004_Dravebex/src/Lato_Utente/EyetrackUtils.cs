using System.Threading;
using Android.OS;
using Android.Views;
using Base;
using Com.Eyetechds.Quicklink;

namespace DraveBex
{
    /// <summary>
    /// Controllo oculare con il tracker EyeTech QuickLink: cerca il dispositivo, lo avvia e segue lo sguardo
    /// sulla griglia; la cella guardata viene selezionata con il puntamento (Scansione.SelezioneAPuntamentoTask).
    /// </summary>
    public class EyetrackUtils
    {
        /// <summary>
        /// Dispositivo trovato (null finche' nessun dispositivo e' collegato)
        /// </summary>
        public static QLDevice qlDevice;

        public Scansione.SelezioneAPuntamentoTask puntamentoOculare;
        public ControlloOculareTask controlloOculareTask;

        private LatoUtente parent;
        private int larghezzaGriglia;
        private int altezzaGriglia;

        public EyetrackUtils(LatoUtente parent, int larghezzaGriglia, int altezzaGriglia)
        {
            this.parent = parent;
            this.larghezzaGriglia = larghezzaGriglia;
            this.altezzaGriglia = altezzaGriglia;
        }

        /// <summary>
        /// Cerca il tracker; quando il dispositivo viene trovato lo avvia e comincia a seguire lo sguardo
        /// </summary>
        public void TryToStart(Android.App.Activity ctx)
        {
            if (qlDevice != null)
            {
                Restart();
                return;
            }
            QLDevice.Enumerate(ctx.ApplicationContext, new Handler(msg =>
            {
                QLDevice trovato = msg.Obj as QLDevice;
                if (trovato == null || qlDevice != null)
                    return;
                qlDevice = trovato;
                qlDevice.Start();
                Restart();
            }), false);
        }

        /// <summary>
        /// Riprende a seguire lo sguardo (dopo una pausa o al ritorno sulla griglia)
        /// </summary>
        public void Restart()
        {
            if (qlDevice == null)
                return;
            Pause();
            controlloOculareTask = new ControlloOculareTask(this);
            controlloOculareTask.Start();
        }

        /// <summary>
        /// Smette di seguire lo sguardo ("Riposo")
        /// </summary>
        public void Pause()
        {
            if (controlloOculareTask != null)
                controlloOculareTask.stop();
            controlloOculareTask = null;
            if (puntamentoOculare != null)
                puntamentoOculare.StopScan();
            puntamentoOculare = null;
        }

        /// <summary>
        /// Ferma e rilascia il dispositivo
        /// </summary>
        public void CleanUp()
        {
            Pause();
            if (qlDevice != null)
                qlDevice.Stop();
            qlDevice = null;
            QLDevice.Cleanup();
        }

        /// <summary>
        /// Id della ScanView sotto il punto (in pixel della griglia), -1 se nessuna
        /// </summary>
        private int ScanViewSotto(float x, float y)
        {
            for (int i = 0; i < Scansione.scansioneAttiva.scanViews.Count; i++)
            {
                ScanView sv = Scansione.scansioneAttiva.scanViews[i];
                if (x >= sv.GetX() && x < sv.GetX() + sv.Width && y >= sv.GetY() && y < sv.GetY() + sv.Height)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Segue lo sguardo: a ogni fotogramma trova la cella guardata e, se cambia, avvia il puntamento su di essa
        /// </summary>
        public class ControlloOculareTask
        {
            private EyetrackUtils owner;
            private bool running = false;
            private int attuale = -1;

            public ControlloOculareTask(EyetrackUtils owner)
            {
                this.owner = owner;
            }

            public void Start()
            {
                running = true;
                new Thread(Segui).Start();
            }

            public void stop()
            {
                running = false;
            }

            private void Segui()
            {
                while (running && qlDevice != null)
                {
                    using (QLFrameData frame = qlDevice.GetFrame(50))
                    {
                        if (frame == null || frame.WeightedGazePoint == null || !frame.WeightedGazePoint.Valid)
                            continue;
                        View griglia = owner.parent.gv;
                        float x = frame.WeightedGazePoint.X / 100f * DialogUtils.dm.WidthPixels - griglia.GetX();
                        float y = frame.WeightedGazePoint.Y / 100f * DialogUtils.dm.HeightPixels - griglia.GetY();
                        if (x < 0 || y < 0 || x > owner.larghezzaGriglia || y > owner.altezzaGriglia)
                            continue;
                        int id = owner.ScanViewSotto(x, y);
                        if (id == attuale)
                            continue;
                        attuale = id;
                        if (owner.puntamentoOculare != null)
                            owner.puntamentoOculare.StopScan();
                        owner.puntamentoOculare = null;
                        if (id >= 0)
                        {
                            owner.puntamentoOculare = new Scansione.SelezioneAPuntamentoTask(owner.parent, id);
                            owner.puntamentoOculare.Execute();
                        }
                    }
                }
            }
        }
    }
}
