/*
 * Extends the Android TextToSpeech engine with a speaking state that is raised as events. Each
 * Speak call bumps a generation counter and reports Ready under a lock. It then hands the text to
 * the engine and starts a background thread that polls IsSpeaking every 50 ms, moving the state to
 * Speaking and then NotSpeaking. A monitor thread reports only while its generation is still the
 * newest, so a later Speak silences older threads. Stop reports NotSpeaking at once, which also
 * ends the loops of any running monitor.
 */
using Android.Content;
using Android.Media;
using Android.Speech.Tts;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Threading;
using DateTime = System.DateTime;
using Thread = System.Threading.Thread;

namespace Base
{
	public class DialogSpeechText : TextToSpeech
	{
		/// <summary>
		/// Stopped and Closed are aliases with the same value as NotSpeaking, so they compare equal
		/// to it.
		/// </summary>
		public enum SpeakState { Ready, Speaking, NotSpeaking, Stopped = NotSpeaking, Closed = NotSpeaking }
		
		/// <summary>
		/// Shared language code read by RegularExpressionUtils, which skips several checks when
		/// this is "ZH" in any letter case.
		/// </summary>
		public static string language = string.Empty;

		bool isReady = false;
		private volatile SpeakState actualState = SpeakState.NotSpeaking;
		/// <summary>
		/// Incremented by each Speak; a monitor thread captures it at start and stops reporting
		/// once it differs.
		/// </summary>
		private volatile int monitorGeneration = 0;
		private readonly object stateLock = new object();
		DateTime updateTime = DateTime.Now;

		public event EventHandler<SpeakStateChangedEventArgs> SpeakStateChanged;
		public virtual void OnSpeakStateChanged(SpeakStateChangedEventArgs e)
		{
			Console.WriteLine("Ol d state=" + actualState + ", New State =" + e.NewState);
			// The state is stored before the event is raised, so handlers reading State see the
			// new value. Calls from a monitor thread run handlers on that thread while holding
			// stateLock.
			actualState = e.NewState;
			if (SpeakStateChanged != null)
			{
				SpeakStateChanged(this, e);
			}
		}
		public SpeakState State
		{
			get { return actualState; }
		}

		public class SpeakStateChangedEventArgs : EventArgs
		{
			SpeakState newState;

			public SpeakState NewState
			{
				get { return newState; }
			}

			public SpeakStateChangedEventArgs(SpeakState state)
			{
				newState = state;
			}
		}

		public bool IsReady
		{
			get { return isReady; }
		}

		public DialogSpeechText(Context ctx, IOnInitListener listener) : base(ctx, listener)
		{
			actualState = SpeakState.NotSpeaking;
		}

		public DialogSpeechText(Context ctx, IOnInitListener listener, string engine) : base(ctx, listener, engine)
		{
			actualState = SpeakState.NotSpeaking;
		}

		public override OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
		{
			lock (stateLock)
			{
				monitorGeneration++;
				OnSpeakStateChanged(new SpeakStateChangedEventArgs(SpeakState.Ready));
			}
			OperationResult result = base.Speak(text, queueMode, @params);
			StartMonitor();
			return result;
		}

		private void StartMonitor()
		{
			updateTime = DateTime.Now;
			int generation = monitorGeneration;
			var thread = new Thread(() =>
			{
				while (generation == monitorGeneration && actualState == SpeakState.Ready)
				{
					try
					{
						Thread.Sleep(50);
					}
					catch { }
					if (IsSpeaking)
						SetStateIfCurrent(generation, SpeakState.Speaking);
					else
					{
						// Gives the engine 2 seconds from StartMonitor to begin; if IsSpeaking is
						// still false by then, the state drops to NotSpeaking without ever passing
						// through Speaking.
						if (updateTime.AddSeconds(2).CompareTo(DateTime.Now) < 0)
							SetStateIfCurrent(generation, SpeakState.NotSpeaking);
					}
				}
				while (generation == monitorGeneration && actualState == SpeakState.Speaking)
				{
					try
					{
						Thread.Sleep(50);
					}
					catch { }
					if (!IsSpeaking)
						SetStateIfCurrent(generation, SpeakState.NotSpeaking);
				}
				// Final report for loops that exited through a state change; it is ignored if a
				// newer Speak has taken over.
				SetStateIfCurrent(generation, SpeakState.NotSpeaking);
			});
			thread.Start();
		}

		private void SetStateIfCurrent(int generation, SpeakState state)
		{
			lock (stateLock)
			{
				if (generation == monitorGeneration)
					OnSpeakStateChanged(new SpeakStateChangedEventArgs(state));
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public override void Shutdown()
		{
			base.Shutdown();
		}
		
		public override OperationResult Stop()
		{
			OnSpeakStateChanged(new SpeakStateChangedEventArgs(SpeakState.NotSpeaking));
			if (IsSpeaking) return base.Stop(); else return OperationResult.Success;
		}
	}
}
