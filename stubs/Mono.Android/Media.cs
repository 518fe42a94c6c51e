// Stands in for the Android platform here: the device's audio, with volumes and players held in memory.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Media
{
    public enum Stream { Music = 3 }

    [Flags]
    public enum VolumeNotificationFlags { Vibrate = 16 }

    public class AudioManager
    {
        const int MaxVolume = 15;
        const int StartVolume = 5;
        readonly Dictionary<Stream, int> _volumes = new();

        public int GetStreamVolume(Stream streamType) => _volumes.TryGetValue(streamType, out var index) ? index : StartVolume;

        public int GetStreamMaxVolume(Stream streamType) => MaxVolume;

        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags) => _volumes[streamType] = Math.Clamp(index, 0, MaxVolume);

        public bool IsMusicActive => MediaPlayer.Playing.Count > 0;
    }

    public class MediaPlayer
    {
        internal static readonly HashSet<MediaPlayer> Playing = new();
        static readonly HashSet<MediaPlayer> Held = new();
        bool _stopped;

        MediaPlayer() => Held.Add(this);

        /// <summary>
        /// Host side: how many players hold the device's media resources, not yet released.
        /// </summary>
        public static int Unreleased => Held.Count;

        /// <summary>
        /// Gives a prepared player for the raw resource, or null when there is no such file.
        /// </summary>
        public static MediaPlayer Create(Context context, int resid) => ResourceIdManager.FileOf("raw", "Raw", resid) == null ? null : new MediaPlayer();

        public bool Looping { get; set; }

        public void Start()
        {
            if (_stopped)
            {
                throw new InvalidOperationException("start called in state Stopped: Prepare is needed first");
            }
            Playing.Add(this);
        }

        public void Stop()
        {
            _stopped = true;
            Playing.Remove(this);
        }

        public void Prepare() => _stopped = false;

        public void Release()
        {
            Held.Remove(this);
            Stop();
        }
    }
}
