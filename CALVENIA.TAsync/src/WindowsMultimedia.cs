/*
 * Plays WAV sounds embedded in the assembly through the Windows PlaySound API, and reads per-event
 * sound files from the current user's registry. PlayWaveResource stops any current sound, copies
 * the resource into one static buffer, pins it and starts asynchronous playback from memory. The
 * pin is released only at the next call.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace CALVENIA.TAsync
{
    public class WindowsMultimedia
    {
        private RegistryKey appsDefaultKey;
        private RegistryKey eventCurrentKey;
        /// <summary>
        /// Shared pin state: the handle is valid only while _bufferIsPinned is true.
        /// </summary>
        private static bool _bufferIsPinned;
        private static GCHandle _bufferHandle;
        /// <summary>
        /// Holds the sound being played. Read is given the full resource length, so a resource must
        /// fit in these 40000 bytes.
        /// </summary>
        private static byte[] _sndBuffer = new byte[40000];

        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        public static extern bool PlaySound(byte[] fileName, SoundFlags dwFlags);

        [DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
        public static extern bool PlaySound(byte[] data, IntPtr hMod, SoundFlags dwFlags);

        private WindowsMultimedia()
        {
        }

        /// <summary>
        /// Returns the default value of the event's .Current key. It returns an empty string when a
        /// key or value is missing or on any registry error, since all exceptions are swallowed.
        /// </summary>
        private static string GetUserDefinedSound(string systemName)
        {
            string keyName = "AppEvents\\Schemes\\Apps\\.Default\\" + systemName;
            RegistryKey eventKey = null;
            RegistryKey currentKey = null;
            string soundFile = string.Empty;
            try
            {
                eventKey = Registry.CurrentUser.OpenSubKey(keyName, false);
                currentKey = eventKey.OpenSubKey("\\.Current", false);
                if (currentKey != null && currentKey.GetValue(null).ToString().Length > 0)
                {
                    soundFile = currentKey.GetValue(null).ToString();
                }
            }
            catch
            {
            }
            finally
            {
                if (eventKey != null)
                {
                    eventKey.Close();
                }
                if (currentKey != null)
                {
                    currentKey.Close();
                }
            }
            return soundFile;
        }

        /// <summary>
        /// Maps each event subkey name to its non-empty .Current default value. On an error, the
        /// events collected so far are returned.
        /// </summary>
        private PropertyCollection GetUserDefinedSounds()
        {
            string keyName = "AppEvents\\Schemes\\Apps\\.Default";
            PropertyCollection sounds = new PropertyCollection();
            try
            {
                appsDefaultKey = Registry.CurrentUser.OpenSubKey(keyName, false);
                foreach (string eventName in appsDefaultKey.GetSubKeyNames())
                {
                    eventCurrentKey = appsDefaultKey.OpenSubKey(eventName + "\\.Current", false);
                    if (eventCurrentKey != null && eventCurrentKey.GetValue(null).ToString().Length > 0)
                    {
                        sounds.Add(eventName, eventCurrentKey.GetValue(null).ToString());
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (appsDefaultKey != null)
                {
                    appsDefaultKey.Close();
                }
                if (eventCurrentKey != null)
                {
                    eventCurrentKey.Close();
                }
            }
            return sounds;
        }

        public static void PlayWaveResource(string wav)
        {
            // Stopping first keeps the native player from reading the shared buffer while it is
            // being overwritten.
            StopPlay();
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyName + "." + wav);
            // A missing resource returns here, after the current sound has already been stopped.
            if (stream == null)
            {
                return;
            }
            // Frees the previous pin before taking a new one, so only one handle exists. Pinning
            // keeps the array fixed in memory while asynchronous playback reads it after this
            // method returns.
            UnpinBuffer();
            PinBuffer(_sndBuffer);
            stream.Read(_sndBuffer, 0, (int)stream.Length);
            // SndMemory makes PlaySound treat the array as the WAV data itself, and SndAsync
            // returns at once.
            PlaySound(_sndBuffer, IntPtr.Zero, SoundFlags.SndAsync | SoundFlags.SndMemory);
        }

        public static void StopPlay()
        {
            // A null sound with SndPurge stops the sound that is currently playing.
            PlaySound(null, IntPtr.Zero, SoundFlags.SndPurge);
        }

        internal static void PinBuffer(byte[] buffer)
        {
            _bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            _bufferIsPinned = true;
        }

        internal static void UnpinBuffer()
        {
            if (_bufferIsPinned)
            {
                _bufferHandle.Free();
                _bufferIsPinned = false;
            }
        }
    }
}
