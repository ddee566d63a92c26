/*
 * Represents the kind of measuring device as one of two shared property objects. FromDTO checks
 * the DTO and its version, then maps the stored enum back to the matching static instance.
 * DispString translates a per-value resource ID, and ToString returns the enum name.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	/// <summary>
	/// Spot is 0, so default(DeviceClassEnum) is Spot.
	/// </summary>
	public  enum DeviceClassEnum{Spot, Scanning}
    public class DeviceClass : PropertyBase<DeviceClassEnum>
    {
        //----------------------------------------------------------------------
        // sys constants
        public static readonly DeviceClass Spot = new DeviceClass(DeviceClassEnum.Spot);
        /// <summary>
        /// The constructor is private, so Spot and Scanning are the only instances, and DTO reading
        /// returns these same references.
        /// </summary>
        public static readonly DeviceClass Scanning = new DeviceClass(DeviceClassEnum.Scanning);

        /// <summary>
        /// Both instances have an entry here, which is the condition that the assertion in
        /// DispString relies on.
        /// </summary>
        private static readonly Dictionary<DeviceClassEnum, IDString> _idsDictionary = new Dictionary<DeviceClassEnum, IDString>
        {
            { DeviceClassEnum.Spot, Resources.ID_SPOT },
            { DeviceClassEnum.Scanning, Resources.ID_SCANNING },
        };

        //----------------------------------------------------------------------
        // forward constructors, constants
        private DeviceClass(DeviceClassEnum e) : base(PropertyCode.DeviceClass, PropertyScope.Component, e) { }
        public override string DispString {
            get {
                // Holds for each instance because the dictionary covers both enum values.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value));
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        // conversion -> static functions
        public static DeviceClass FromDTO(IDeviceClassDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            // Any version other than 1 throws NotImplementedException.
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static DeviceClass FromDTO_V1(IDeviceClassDTO dto) {
            var temp = dto as DeviceClassDTO_V1;
            if(!(dto is DeviceClassDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            return CreateDeviceClass(temp.Value);
        }

        // conversion -> instance functions
        private static DeviceClass CreateDeviceClass(DeviceClassEnum deviceClass) {
            // Maps the stored enum to its shared instance, for example 1 gives Scanning. A number
            // outside the enum, such as 5, reaches the default branch and throws
            // ArgumentException.
            switch(deviceClass) {
                case DeviceClassEnum.Spot: return Spot;
                case DeviceClassEnum.Scanning: return Scanning;
                default: throw new ArgumentException(String.Format(Resources.InvalidCast, deviceClass));
            }
        }

        public IDeviceClassDTO ToDTO() { return new DeviceClassDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }

        /// <summary>
        /// Returns "Spot" or "Scanning", not the translated display text.
        /// </summary>
        public override string ToString() { return Value.ToString(); }
    }
}
