#pragma warning disable 1591

namespace AntitheftAlarm.Android {
	
	
	/// <summary>
	/// The values below come from aapt at build time. Editing them by hand is overwritten on the
	/// next build.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		/// <summary>
		/// Each static constructor calls ResourceIdManager.UpdateIdValues before any id is read, so
		/// the constants can be adjusted at run time.
		/// </summary>
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

        /// <summary>
        /// Empty, but public, so generated code that calls it still compiles.
        /// </summary>
        public static void UpdateIdValues()
        {
        }

		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int Antitheft_300 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Icon = 2130837505;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f060001
			public const int AlarmNotSoundingLayout = 2131099649;
			
			// aapt resource value: 0x7f060009
			public const int AlarmSoundingLayout = 2131099657;
			
			// aapt resource value: 0x7f060008
			public const int ArmedMessageTextView = 2131099656;
			
			// aapt resource value: 0x7f06000a
			public const int DisarmButton = 2131099658;
			
			// aapt resource value: 0x7f060007
			public const int HowToArmTextView = 2131099655;
			
			// aapt resource value: 0x7f060006
			public const int IsArmedCheckbox = 2131099654;
			
			// aapt resource value: 0x7f060002
			public const int IsChargingCheckbox = 2131099650;
			
			// aapt resource value: 0x7f060005
			public const int IsChargingLayout = 2131099653;
			
			// aapt resource value: 0x7f060003
			public const int NotChargingLayout = 2131099651;
			
			// aapt resource value: 0x7f060000
			public const int textView1 = 2131099648;
			
			// aapt resource value: 0x7f060004
			public const int textView2 = 2131099652;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f040000
			public const int siren_loop = 2130968576;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f050000
			public const int app_name = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int app_title = 2131034113;
			
			// aapt resource value: 0x7f050003
			public const int armed_label = 2131034115;
			
			// aapt resource value: 0x7f050007
			public const int armed_message = 2131034119;
			
			// aapt resource value: 0x7f050004
			public const int disarm_button = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int how_to_arm_message = 2131034117;
			
			// aapt resource value: 0x7f050002
			public const int is_charging_label = 2131034114;
			
			// aapt resource value: 0x7f050006
			public const int plugin_message = 2131034118;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
