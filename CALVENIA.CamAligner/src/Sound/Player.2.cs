/*
 * Plays a short beep through WPF MediaPlayer instances, all of which are created and used on the
 * dispatcher captured by Init. The sound resources are copied from the assembly's pack resources
 * into the temp folder, and the players open them by file URI. Besides the beep, a timer replays a
 * silent clip every nine seconds. On a session unlock, both players and the timer are torn down
 * and rebuilt. Init must run before Beep, because every player call goes through the captured
 * dispatcher.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace CALVENIA.CamAligner.Sound
{
    static class Player
    {
        /// <summary>
        /// Holds the dispatcher of the thread that called Init. A MediaPlayer is bound to the
        /// thread that created it, so all creation and playback go through this dispatcher.
        /// </summary>
        private static Dispatcher _myDispatcher = null;

        private static MediaPlayer _beepPlayer = null;
        private static MediaPlayer _silencePlayer = null;
        private static Timer _silenceTimer = null;
        /// <summary>
        /// Copies the named resource from this assembly's Resources folder to a temp file of the
        /// same name, overwriting any earlier copy. Any failure returns null instead of throwing.
        /// </summary>
        private static Uri GetTempFileFromResource(string filename)
        {
            string tmpDir = Path.GetTempPath();
            string tmpFile = $"{tmpDir}\\{filename}";

            Assembly asm = Assembly.GetExecutingAssembly();
            Uri uri = new Uri("pack://application:,,,/" + asm.GetName().Name + ";component/Resources/" + filename);
            try
            {
                StreamResourceInfo sri = Application.GetResourceStream(uri);
                using (Stream fileStream = File.Create(tmpFile))
                {
                    sri.Stream.Seek(0, SeekOrigin.Begin);
                    sri.Stream.CopyTo(fileStream);
                }

                sri.Stream.Close();

                return new Uri(tmpFile);
            }
            catch (Exception )
            {
                return null;
            }

        }
        public static void Init()
        {
           try
           {
                _myDispatcher = Dispatcher.CurrentDispatcher;
                _myDispatcher.Invoke(() =>
                {
                    InitPlayers(false);
                });
            }
            catch (Exception e)
            {
                Global.Logger?.Error(typeof(Player), "Init threw exception with message " + e.Message, e);
            }
            // This is subscribed even when player creation failed, so the next unlock tries to
            // build the players again.
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
        }

        private static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                _myDispatcher.Invoke(() =>
                {
                    InitPlayers(true);
                });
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
                // Waits one second after closing the old players before opening new ones, and the
                // dispatcher thread is blocked during that wait.
                Thread.Sleep(1000);
            }
            _silencePlayer = new MediaPlayer();
            _beepPlayer = new MediaPlayer();
            _silencePlayer.Volume = 0;
            // Both players start muted, and Beep raises the beep player to full volume.
            _beepPlayer.Volume = 0;
            _silencePlayer.Open(GetTempFileFromResource("silence.wav"));
            _beepPlayer.Open(GetTempFileFromResource("laser.wav"));

            // The first tick comes after 1000 ms and then every 9000 ms. Each tick runs on a
            // thread-pool thread and moves to the dispatcher before touching the player.
            _silenceTimer = new Timer(TimerProc, null, 1000, 9000);
        }

        public static void Beep()
        {
            _myDispatcher.Invoke(() =>
            {
                _beepPlayer.Volume = 1.0;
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
