/*
 * Bindable Wi-Fi connection setting (address mode, IP address and broadcast address) whose setters
 * raise change notifications, with conversion to and from versioned DTOs. FromDTO dispatches on
 * the DTO's Version and accepts only version 1, and FromDTO_V1 then also requires the concrete
 * WifiConnectSettingDTO_v1 type. ToDTO always writes a version 1 DTO from the current values.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.DTO;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System;
using static DradeVio.Welrevel.Libs.Sensor.ViewModel.CalibrationControlViewModel;
using UUID = System.Guid;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public class WifiConnectSetting : BindableBase
    {
        private string _ipAddress;
        private WifiAddressSettingEnum _wifiAddressSetting;
        private string _broadcastAddress;

        public WifiConnectSetting()
        {
            // Addresses start empty rather than null; WifiAddressSetting keeps the enum's default
            // value.
            _ipAddress = string.Empty;
            _broadcastAddress = string.Empty;
        }

        public WifiAddressSettingEnum WifiAddressSetting
        {
            get
            {
                return _wifiAddressSetting;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the value actually changes.
                SetProperty(ref _wifiAddressSetting, value);
            }
        }

        public string IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                SetProperty(ref _ipAddress, value);
            }
        }

        public string BroadcastAddress
        {
            get
            {
                return _broadcastAddress;
            }
            set
            {
                SetProperty(ref _broadcastAddress, value);
            }
        }

        public static WifiConnectSetting FromDTO(IWifiConnectSettingDTO dto)
        {
            // A null dto fails here; any version other than 1 ends in NotSupportedException.
            var ver = dto.Version;
            if (ver == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public IWifiConnectSettingDTO ToDTO()
        {
            return new DTO.WifiConnectSettingDTO_v1(this.WifiAddressSetting, this.IPAddress, this.BroadcastAddress);
        }


        private static WifiConnectSetting FromDTO_V1(DTO.IWifiConnectSettingDTO dto)
        {
            switch (dto)
            {
                // A DTO whose Version reads 1 but whose class is another IWifiConnectSettingDTO
                // falls to the default branch and throws NotSupportedException.
                case DTO.WifiConnectSettingDTO_v1 dtoV1:
                    {
                        // The initializer runs through the property setters, so values are stored
                        // the same way as any later assignment.
                        return new WifiConnectSetting()
                        {
                            WifiAddressSetting = dtoV1.WifiAddressSetting,
                            IPAddress = dtoV1.IPAddress,
                            BroadcastAddress = dtoV1.BroadcastAddress,
                        };
                    }

                default:
                    throw new NotSupportedException();
            }

        }
    }





}
