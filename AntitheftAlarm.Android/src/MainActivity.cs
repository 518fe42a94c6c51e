/*
 * Hosts the alarm screen. It creates the power watcher and the alarm on the application context,
 * feeds charging changes into the alarm check and redraws the panels from the alarm flags and the
 * charging state. OnCreate must find the views before any redraw, since every redraw and event
 * handler reads those fields. The alarm flags travel through the saved-state bundle:
 * OnSaveInstanceState writes them and OnCreate reads them. OnDestroy releases the siren player and
 * unregisters the power receiver.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using AntitheftAlarm.Portable;

namespace AntitheftAlarm.Android
{
    [Activity (Label = "Antitheft Alarm", MainLauncher = true)]
    public class MainActivity : Activity
    {
        private IDevicePowerInfo _powerInfo;

        private AntitheftAlarm _alarm;
        /// <summary>
        /// Random per-instance id, used only in log lines to tell activity instances apart across
        /// recreation.
        /// </summary>
        private string _id;

        public MainActivity()
        {
            _id = System.Guid.NewGuid().ToString();
            Logger.Info("New Instance of MainActivity. ID: {0}", _id);
        }

        // UI Items
         public CheckBox IsChargingCheckbox;
         public CheckBox IsArmedCheckBox;
         public LinearLayout IsChargingLayout;
         public LinearLayout AlarmNotSoundingLayout;
         public LinearLayout NotChargingLayout;
         public LinearLayout AlarmSoundingLayout;
         public TextView HowToArmTextView;
         public TextView ArmedMessageTextView;
         public Button DisarmButton;

        private void InitializeComponents()
        {
            SetContentView(Resource.Layout.Main);
            IsChargingCheckbox = FindViewById<CheckBox>(Resource.Id.IsChargingCheckbox);
            IsArmedCheckBox = FindViewById<CheckBox>(Resource.Id.IsArmedCheckbox);
            
            IsChargingLayout = FindViewById<LinearLayout>(Resource.Id.IsChargingLayout);
            AlarmNotSoundingLayout = FindViewById<LinearLayout>(Resource.Id.AlarmNotSoundingLayout);

            AlarmSoundingLayout = FindViewById<LinearLayout>(Resource.Id.AlarmSoundingLayout);
            NotChargingLayout = FindViewById<LinearLayout>(Resource.Id.NotChargingLayout);

            HowToArmTextView = FindViewById<TextView>(Resource.Id.HowToArmTextView);
            ArmedMessageTextView = FindViewById<TextView>(Resource.Id.ArmedMessageTextView);

            
            DisarmButton = FindViewById<Button>(Resource.Id.DisarmButton);
            
            // Checking or unchecking this box, whether by the user or from code, writes IsArmed
            // and redraws.
            IsArmedCheckBox.CheckedChange += IsArmedCheckboxOnCheckedChange;
                
            DisarmButton.Click += DisarmButtonClick;
            
        }

        void DisarmButtonClick(object sender, EventArgs e)
        {
            _alarm.Disarm();
            UpdateLayout();
        }

        void IsArmedCheckboxOnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs checkedChangeEventArgs)
        {
           Logger.Info("Alarm Status {0}",checkedChangeEventArgs.IsChecked);
           _alarm.IsArmed = checkedChangeEventArgs.IsChecked;
           UpdateLayout();
        }


        protected override void OnCreate(Bundle bundle)
        {
            Logger.Info("MainActivity.OnCreate {0}", _id);
            base.OnCreate(bundle);
            InitializeComponents();

            _powerInfo = new AndroidPowerInfo(ApplicationContext);
            
            _powerInfo.IsChargingChanged += IsChargingChanged;

            _alarm = new AntitheftAlarm(ApplicationContext);
            
            // The charging box is set before Deserialize, and the redraw runs after it, so a
            // restored sounding flag shows the siren panel.
            var isCharging = _powerInfo.IsCharging;
            IsChargingCheckbox.Checked = isCharging;
             _alarm.Deserialize(bundle);
            
            UpdateLayout(isCharging);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Logger.Info("MainActivity.OnDestroy {0}", _id);
            // Stops the siren and releases its player when the activity is destroyed. On
            // recreation the sounding flag comes back from the bundle and restarts the siren.
            _alarm.Abort();
            // Unregisters the receiver that this instance's power watcher registered in OnCreate;
            // each recreation registers a fresh one.
            _powerInfo.Stop();
            
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            Logger.Info("MainActivity.OnSaveInstanceState {0}", _id);
            
            base.OnSaveInstanceState(outState);
            // The alarm flags go into the same bundle after the base view state, and OnCreate
            // passes that bundle to Deserialize.
            _alarm.Serialize(outState);
        }

        void UpdateLayout()
        {
            // Uses the last value the power watcher stored, not a fresh battery read.
            UpdateLayout(_powerInfo.IsCharging);
        }


        void UpdateLayout(bool isCharging)
        {
            var converter = new BoolToViewStatesConverter();
            
            AlarmSoundingLayout.Visibility = converter.FromBool(_alarm.IsAlarmSounding);
            AlarmNotSoundingLayout.Visibility = converter.FromBool(!_alarm.IsAlarmSounding);

            // While the siren sounds, only the two top panels change; the charging panels and the
            // messages keep whatever visibility they had.
            if (!_alarm.IsAlarmSounding)
            {
                IsChargingLayout.Visibility = converter.FromBool(isCharging);
                NotChargingLayout.Visibility = converter.FromBool(!isCharging);

                // Example: not sounding, charging and not armed leaves the not-sounding panel, the
                // charging panel and the how-to text visible, with the armed message gone.
                if (isCharging)
                {
                    ArmedMessageTextView.Visibility = converter.FromBool(_alarm.IsArmed);
                    HowToArmTextView.Visibility = converter.FromBool(!_alarm.IsArmed);
                }
            }

        }
        
        void IsChargingChanged(Boolean isCharging)
        {
            IsChargingCheckbox.Checked = isCharging;
            // Example: armed and then unplugged gives isCharging false, so CheckAlarm starts the
            // siren, clears IsArmed and returns true. Unchecking the box then fires the checked
            // handler, which writes the already false IsArmed and redraws again.
            if (_alarm.CheckAlarm(isCharging))
            {
                IsArmedCheckBox.Checked = false;
            }

            UpdateLayout(isCharging);
        }
    }
}
