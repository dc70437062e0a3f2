/*
 * Keeps a shared, static list of chosen commands, each tied to an Android View with a vertical
 * position, and updates it as commands are edited, dragged into a new order or deleted. The list
 * and comandoPreso, the command being moved, are global state read by every method here. incontro
 * checks whether a drag position overlaps the upper or lower half of another command and swaps the
 * two through cambiaPos. eliminazioneComandoCA removes a command and closes the gap, FollowDeleted
 * moves views on screen only, and checkErrors puts every view back at its stored posy. Changes
 * replace an entry with a new ComandoScelto instead of editing it.
 */
using System;
using System.Collections.Generic;

using Base;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;

namespace DialogoBuilderLib
{
    public static class ComandiScelti
    {
        /// <summary>
        /// Entries stay in insertion order; vertical order lives only in each posy, which incontro,
        /// cambiaPos and eliminazioneComandoCA rewrite.
        /// </summary>
        public static List<ComandoScelto> listaComandi = new List<ComandoScelto>();
        /// <summary>
        /// incontro and cambiaPos read comandoPreso.v.Id, so it must hold a view before they run;
        /// cambiaPos replaces it with its updated list entry.
        /// </summary>
        public static ComandoScelto comandoPreso;
        public static void reset()
        {
            // Gives a new empty list but leaves comandoPreso as it is.
            listaComandi = new List<ComandoScelto>();
        }

        //descrizione: cambia il comando relativo alla vista v, con il nuovo comando newCmd.
        //parametri:
        //newcmd = nuovo comando da assegnare alla vista
        //v = vista a cui assegnare il nuovo comando
        public static void changeCmd(List<string> newcmd, View v)
        {
            ComandoScelto cs; cs = new ComandoScelto();
            for (int i = 0; i < listaComandi.Count; i++)
                if (v.Equals(listaComandi[i].v))
                {
                    cs.v = v;
                    cs.cmd = newcmd;
                    // posy and verso are carried over, so only the command text changes.
                    cs.posy = listaComandi[i].posy;
                    cs.verso = listaComandi[i].verso;
                    listaComandi[i] = cs;
                }
        }

        public static void changeCmd(List<string> newcmd, int index, View v)
        {
            ComandoScelto cs; cs = new ComandoScelto();
            Console.WriteLine("9");
            for (int i = 0; i < listaComandi.Count; i++)
            {
                Console.WriteLine("10");
                if (v.Equals(listaComandi[i].v))
                {
                    cs.v = v;
                    cs.cmd = newcmd;
                    cs.posy = listaComandi[i].posy;
                    cs.verso = listaComandi[i].verso;
                    listaComandi[i] = cs;
                }
            }
        }

        //descrizione: trova un'incontro tra il comando preso e un altro comando della lista, tenendo conto dell'altezza di ogni vista.
        //parametri:
        //y = posizione del comando da verificare.
        //H = altezza di ogni vista.
        public static ComandoScelto incontro(float y, int H)
        {
            ComandoScelto cs;

            foreach (ComandoScelto cs1 in listaComandi)
            {
                if (cs1.v.Id != comandoPreso.v.Id)
                {
                    // Upper half of cs1: with H = 100 and cs1.posy = 200, y in (200, 250) moves
                    // cs1 to 300 and the picked command to 200, verso 0. H / 2 is integer
                    // division.
                    if ((cs1.posy + H / 2 > y) && (cs1.posy < y))
                    {
                        ComandoScelto cc; cc = new ComandoScelto();
                        cc.v = cs1.v;
                        cc.cmd = cs1.cmd;
                        cc.posy = cs1.posy + H;
                        cc.verso = 0;
                        cambiaPos(cs1, cs1.posy + H);
                        return cc;
                    }
                    else if ((cs1.posy + H / 2 < y + H) && (cs1.posy + H > y + H))
                    {
                        ComandoScelto cc1; cc1 = new ComandoScelto();
                        cc1.v = cs1.v;
                        cc1.cmd = cs1.cmd;
                        cc1.posy = cs1.posy - H;
                        cc1.verso = 1;
                        cambiaPos(cs1, cs1.posy - H);
                        return cc1;
                    }
                }
            }

            // No overlap found: returns a freshly constructed ComandoScelto and moves nothing.
            cs = new ComandoScelto();
            return cs;
        }



        public static void cambiaPos(ComandoScelto cs, float newpos)
        {
            // If no entry matches cs, the picked command gets back its own position.
            float oldpospos = comandoPreso.posy;
            for (int i = 0; i < listaComandi.Count; i++)
            {
                if (listaComandi[i].v.Id == cs.v.Id)
                {
                    oldpospos = listaComandi[i].posy;
                    // The replacement copies posy, cmd and v only, so verso is left at its
                    // default.
                    ComandoScelto cc; cc = new ComandoScelto();
                    cc.posy = newpos;
                    cc.cmd = listaComandi[i].cmd;
                    cc.v = listaComandi[i].v;
                    listaComandi[i] = cc;
                }
            }

            // Gives the picked command the slot cs left; e.g. picked at 300, cs at 200, newpos 300
            // makes cs 300 and picked 200.
            for (int i = 0; i < listaComandi.Count; i++)
            {
                if (listaComandi[i].v.Id == comandoPreso.v.Id)
                {
                    ComandoScelto cc; cc = new ComandoScelto();
                    cc.posy = oldpospos;
                    cc.v = listaComandi[i].v;
                    cc.cmd = listaComandi[i].cmd;
                    listaComandi[i] = cc;
                    comandoPreso = cc;
                }
            }
        }

        public static void eliminazioneComandoCA(View v, ComandiActivity ctx, int dimh, float pos)
        {
            for (int i = 0; i < listaComandi.Count; i++)
            {
                if (listaComandi[i].v.Id == v.Id)
                {
                    ctx.comandiSceltiCont.RemoveView(v);
                    listaComandi.RemoveAt(i);
                }
            }
            // Entries below the deleted position move up by dimh: with pos 200 and dimh 100, an
            // entry at 300 goes to 200 and one at 100 stays.
            List<ComandoScelto> l2 = new List<ComandoScelto>(listaComandi);
            for (int i = 0; i < l2.Count; i++)
            {
                if (l2[i].posy > pos)
                {
                    ComandoScelto cc; cc = new ComandoScelto();
                    cc.posy = listaComandi[i].posy - dimh;
                    cc.cmd = listaComandi[i].cmd;
                    cc.v = listaComandi[i].v;
                    listaComandi[i] = cc;
                }
            }
            // The container shrinks by the same dimh the remaining commands moved up.
            ctx.comandiSceltiCont.LayoutParameters.Height -= dimh;
            ctx.comandiSceltiCont.Invalidate();
        }

        public static void FollowDeleted(float position, int scostamento)
        {
            foreach (ComandoScelto c in listaComandi)
            {
                // Only the views move; posy is untouched, so checkErrors can put them back. The +1
                // keeps an entry at position itself from moving.
                if (c.posy > position + 1)
                {
                    c.v.SetY(c.posy - scostamento);
                    c.v.Invalidate();
                }
            }
        }

        public static void checkErrors()
        {
            for (int i = 0; i < listaComandi.Count; i++)
            {
                // Snaps each view back to the posy stored in its entry.
                listaComandi[i].v.SetY(listaComandi[i].posy);
                listaComandi[i].v.Invalidate();
            }
        }

        //returns the position of the comand given the related view, -1 if no such view.
        public static float getPositionByView(View v)
        {
            foreach (ComandoScelto cs in listaComandi)
            {
                if (v.Id == cs.v.Id) return cs.posy;
            }
            return -1;
        }

        public static List<String> getComandiByView(View v)
        {
            foreach(ComandoScelto cs in listaComandi)
            {
                // Returns the stored list itself, not a copy; null when v has no entry.
                if(v.Equals(cs.v))return cs.cmd;
            }
            return null;
        }
    }
}
