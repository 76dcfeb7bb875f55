using System;

namespace CALVENIA.TAsync
{
    /// <summary>
    /// Values mirror the winmm PlaySound flags and are combined bitwise, so changing any breaks the
    /// native call.
    /// </summary>
    [FlagsAttribute]
    public enum SoundFlags
    {
        SndApplication = 0x80,  /* look for application specific association */
        SndAlias = 0x10000 /* name is a WIN.INI [sounds] entry */,
        SndAliasId = 0x110000 /* name is a WIN.INI [sounds] entry identifier */,
        SndAsync = 0x0001  /* play asynchronously */,
        SndFilename = 0x00020000 /* name is a file name */,
        SndLoop = 0x0008  /* loop the sound until next sndPlaySound */,
        SndMemory = 0x0004  /* lpszSoundName points to a memory file */,
        SndNoDefault = 0x0002  /* silence not default, if sound not found */,
        SndNoStop = 0x0010  /* don't stop any currently playing sound */,
        SndNoWait = 0x00002000 /* don't wait if the driver is busy */,
        SndPurge = 0x40  /* purge non-static events for task */,
        /// <summary>
        /// Includes the SndMemory bit, so testing for memory playback with a mask also matches this
        /// value.
        /// </summary>
        SndResource = 0x00040004 /* name is a resource name or atom */,
        /// <summary>
        /// Zero, so it adds nothing when combined; synchronous play is simply the absence of
        /// SndAsync.
        /// </summary>
        SndSync = 0x0000  /* play synchronously (default) */
    }
}
