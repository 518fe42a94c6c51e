using Android.Content;
using Android.Media;
using Android.OS;

namespace AntitheftAlarm.Android
{
    /// <summary>
    /// Holds the armed and sounding flags and owns the looping siren player. Once triggered, the
    /// siren keeps sounding until Disarm is called.
    /// </summary>
    public class AntitheftAlarm
    {
        private readonly MediaPlayer _mediaPlayer;
        private readonly SoundSystem _soundSystem;
        private const string IsArmedBundleKey = "IsArmed";
        private const string IsAlarmSoundingBundleKey = "IsAlarmSounding";

        public bool IsArmed { get; set; }
        public bool IsAlarmSounding { get; private set; }

        public AntitheftAlarm(Context context)
        {
            // The player is created already prepared, so Start can be called directly. Disarm has
            // to re-prepare it after Stop before it can play again.
            _mediaPlayer = MediaPlayer.Create(context, Resource.Raw.siren_loop);
            _mediaPlayer.Looping = true;
    
            _soundSystem = new SoundSystem(context);
        }

        /// <summary>
        /// A null bundle is ignored. Both flags are written so that an activity recreated while the
        /// siren plays shows the right state.
        /// </summary>
        public void Serialize(Bundle bundle)
        {
            if (bundle != null)
            {
                bundle.PutBoolean(IsArmedBundleKey, IsArmed);
                bundle.PutBoolean(IsAlarmSoundingBundleKey, IsAlarmSounding);
            }
        }

        /// <summary>
        /// A missing key leaves the current value unchanged, so a fresh bundle keeps the defaults
        /// of false. A restored sounding flag starts the siren again on this instance's player.
        /// </summary>
        public void Deserialize(Bundle bundle)
        {
            if (bundle == null)
            {
                return;
            }

            if (bundle.ContainsKey(IsArmedBundleKey))
            {
                IsArmed = bundle.GetBoolean(IsArmedBundleKey);
            }
            if (bundle.ContainsKey(IsAlarmSoundingBundleKey))
            {
                IsAlarmSounding = bundle.GetBoolean(IsAlarmSoundingBundleKey);
                if (IsAlarmSounding)
                {
                    SoundAlarm();
                }
            }
        }

        /// <summary>
        /// Triggers only on the transition to not charging while armed. Arming is cleared so the
        /// same unplug cannot trigger twice. Returns true only when the siren was started by this
        /// call.
        /// </summary>
        public bool CheckAlarm(bool isCharging)
        {
            if (!isCharging && IsArmed)
            {
                IsAlarmSounding = true;
                IsArmed = false;
                SoundAlarm();
                return true;
            }
            return false;
        }
     
        void SoundAlarm()
        {
            // The volume is raised before playback starts, so the first loop is already at
            // maximum.
            _soundSystem.SetMaxMusicVolume();
            _mediaPlayer.Start();
        }

        public void Disarm()
        {
            _mediaPlayer.Stop();
            // Without Prepare after Stop, a later Start on this player would fail.
            _mediaPlayer.Prepare();
            IsAlarmSounding = false;
            IsArmed = false;
        }

        /// <summary>
        /// Stops playback and releases the player, which cannot be used afterwards. The flags stay
        /// as they were, so state saved earlier is unaffected.
        /// </summary>
        public void Abort()
        {
            _mediaPlayer.Stop();
            _mediaPlayer.Release();
        }
    }
}
