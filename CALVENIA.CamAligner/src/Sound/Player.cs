/*
 * Plays a short beep sound from embedded resources with WPF MediaPlayer instances tied to the
 * dispatcher captured in Init. Each resource wav is copied to the temp folder and opened from
 * there. A timer replays a silent track at half volume every nine seconds, starting one second
 * after creation. On session unlock the players and the timer are disposed and rebuilt on the same
 * dispatcher. Init must run before Beep or the timer fires, since both use _myDispatcher.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;
using Microsoft.Win32;

namespace CALVENIA.CamAligner.Sound
{
	internal static class Player
	{
		private static Dispatcher _myDispatcher;
		private static MediaPlayer _beepPlayer;
		private static MediaPlayer _silencePlayer;
		private static Timer _silenceTimer;

		private static Uri GetTempFileFromResource(string filename)
		{
			// The same filename always maps to the same temp file, and File.Create overwrites it
			// on each call.
			string tempFile = Path.GetTempPath() + "\\" + filename;
			Assembly a = Assembly.GetExecutingAssembly();
			Uri uri = new Uri($"pack://application:,,,/{a.GetName().Name};component/Resources/{filename}");
			try
			{
				// Any exception while reading or copying returns null, and that null is what
				// InitPlayers passes to MediaPlayer.Open.
				StreamResourceInfo info = Application.GetResourceStream(uri);
				using (FileStream f = File.Create(tempFile))
				{
					info.Stream.Seek(0, SeekOrigin.Begin);
					info.Stream.CopyTo(f);
				}
				info.Stream.Close();
				return new Uri(tempFile);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static void Init()
		{
			try
			{
				// The thread that calls Init owns all players; Invoke on its own dispatcher runs
				// the delegate synchronously.
				_myDispatcher = Dispatcher.CurrentDispatcher;
				_myDispatcher.Invoke(() => { InitPlayers(false); });
			}
			catch (Exception e)
			{
				Global.Logger?.Error(typeof(Player), $"Init threw exception with message {e.Message}", e);
			}
			// Subscribed even if player creation threw, so a later unlock still calls InitPlayers
			// again.
			SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
		}

		private static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
		{
			if (e.Reason == SessionSwitchReason.SessionUnlock)
			{
				_myDispatcher.Invoke(() => { InitPlayers(true); });
			}
		}

		private static void DisposePlayers()
		{

			if (_silencePlayer != null)
			{
				_silencePlayer.Stop();
				_silencePlayer.Close();
				_silencePlayer = null;
			}
			if (_beepPlayer != null)
			{
				_beepPlayer.Stop();
				_beepPlayer.Close();
				_beepPlayer = null;
			}
			if (_silenceTimer != null)
			{
				_silenceTimer.Dispose();
				_silenceTimer = null;
			}
		}

		private static void InitPlayers(bool disposeFirst)
		{
			if (disposeFirst)
			{
				DisposePlayers();
				// Blocks the dispatcher thread for one second between tearing down and recreating
				// the players.
				Thread.Sleep(1000);
			}
			_silencePlayer = new MediaPlayer();
			_beepPlayer = new MediaPlayer();
			// The beep player starts muted; Beep raises its volume to 1 on first use and leaves it
			// there.
			_silencePlayer.Volume = 0;
			_beepPlayer.Volume = 0;
			_silencePlayer.Open(GetTempFileFromResource("silence.wav"));
			_beepPlayer.Open(GetTempFileFromResource("laser.wav"));
			// First tick after 1000 ms, then every 9000 ms; the callback runs on a thread-pool
			// thread and hands its work to the dispatcher.
			_silenceTimer = new Timer(TimerProc, null, 1000, 9000);
		}

		public static void Beep()
		{
			_myDispatcher.Invoke(() =>
			{
				_beepPlayer.Volume = 1;
				// Rewinding makes each call replay the sound from the start instead of continuing
				// from where it stopped.
				_beepPlayer.Position = TimeSpan.Zero;
				_beepPlayer.Play();
			});
		}

		private static void TimerProc(object stat)
		{
			_myDispatcher.Invoke(() =>
			{
				_silencePlayer.Volume = 0.5;
				_silencePlayer.Position = TimeSpan.Zero;
				_silencePlayer.Play();
			});
		}
	}
}
