/*
 * Version 1 JSON form of a signal color parameter. X, Y and Wavelength are serialized, while
 * Version is excluded from the JSON and fixed at 1 by the constructors, so deserialized instances
 * also report 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core
{
    [JsonObject(nameof(SignalColorParameter))]
    public class SignalColorParameterDTO_V1 : ISignalColorParameterDTO, IWelrevelSerializable
    {
        private readonly int _version;

        public SignalColorParameterDTO_V1():this(0,0,0)
        {
        }

        public SignalColorParameterDTO_V1(double x, double y, double wavelength)
        {
            _version = 1;
            X = x;
            Y = y;
            this.Wavelength = wavelength;
        }

        [JsonProperty(nameof(X))]
        public double X { get; set; }
        [JsonProperty(nameof(Y))]
        public double Y { get; set; }
        [JsonProperty(nameof(Wavelength))]
        public double Wavelength { get; set; }
       
        [JsonIgnore]
        public int Version => _version;
    }
}
