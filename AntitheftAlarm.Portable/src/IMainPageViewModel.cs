/*
 * Defines main page state: charging, armed and alarm flags, plus a disarm command typed as object.
 */
namespace AntitheftAlarm.Portable
{
    public interface IMainPageViewModel
    {
        bool IsCharging { get; }
        bool IsArmed { get; set; }
        bool IsAlarmSounding { get;  }
        object DisarmAlarmCommand { get; }
    }
}
