/*
 * View model for instrument communication settings. It exposes the setting, its model and an edit
 * flag, reports whether input is complete, and raises property-change notices.
 */
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Sensor.Model;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    public interface IInstrumentCommunicationSettingsOptionViewModel : INotifyPropertyChanged
    {
        InstrumentCommunicationSetting InstrumentCommunicationSetting { get; set; }

        InstrumentCommunicationSettingsOptionModel Model { get; }

        bool IsCompletedInput();

        bool CanEditSettings { get; set; }
    }
}
