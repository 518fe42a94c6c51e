/*
 * Sets the music stream volume through the system AudioManager; the alarm calls SetMaxMusicVolume
 * just before starting the siren.
 */
using Android.Content;
using Android.Media;

namespace AntitheftAlarm.Android
{
    public class SoundSystem
    {
        private AudioManager _audioManager;
        const Stream AlarmStream = Stream.Music;

        public SoundSystem(Context context)
        {
            _audioManager = context.GetSystemService(Context.AudioService) as AudioManager;
        }

        public int MusicVolume
        {
            get
            {
                return _audioManager.GetStreamVolume(AlarmStream);
            }
            set
            {
                _audioManager.SetStreamVolume(AlarmStream, value, VolumeNotificationFlags.Vibrate);
            }
        }

        public void SetMaxMusicVolume()
        {
            // The ceiling is read from the AudioManager on each call, so no device-specific number
            // is kept here.
            MusicVolume = _audioManager.GetStreamMaxVolume(AlarmStream);
            
        }
   }
}
