/*
 * Version 2 JSON form of a signal color parameter, which adds a point Status to X, Y and
 * Wavelength. Version is excluded from the JSON and fixed at 2 by the constructors.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core
{
    [JsonObject(nameof(SignalColorParameter))]
    public class SignalColorParameterDTO_V2 : ISignalColorParameterDTO, IWelrevelSerializable
    {
        private readonly int _version;

        /// <summary>
        /// Sets the coordinates and wavelength to zero and Status to Point, so a deserialized
        /// object missing those fields keeps these defaults.
        /// </summary>
        public SignalColorParameterDTO_V2() : this(0, 0, SignalColorParameter.SCIPointStatus.Point, 0)
        {
        }

        public SignalColorParameterDTO_V2(double x, double y, SignalColorParameter.SCIPointStatus status, double wavelength)
        {
            _version = 2;
            X = x;
            Y = y;
            Wavelength = wavelength;
            Status = status;
        }

        [JsonProperty(nameof(X))]
        public double X { get; set; }
        [JsonProperty(nameof(Y))]
        public double Y { get; set; }
        [JsonProperty(nameof(Wavelength))]
        public double Wavelength { get; set; }
        [JsonProperty(nameof(Status))]
        public SignalColorParameter.SCIPointStatus Status { get; set; }
        
        [JsonIgnore]
        public int Version => _version;
    }
}
