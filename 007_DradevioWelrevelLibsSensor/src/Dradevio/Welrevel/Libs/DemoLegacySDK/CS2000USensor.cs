/*
 * Settings for a measuring device are modeled as holders that pair a current value, Data, with a
 * capability object describing the values the setting allows. Most hold an integer choice with a
 * CapabilityList, while the light-intensity setting holds a double with a CapabilityRangeDouble.
 * Each holder starts at zero with a new, empty capability. A separate class carries four fixed
 * yes/no flags for a measurement's capabilities.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    public class MeasArea : ICapabilityListSetting
    {
        public MeasArea()
        {
            // Starts at 0 for every holder; nothing here checks Data against Capability, so 0 is
            // stored even if the list doesn't contain it.
            Data = 0;
            // Capability is get-only, so the instance created here stays the setting's only
            // capability object for its lifetime.
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasMethod : ICapabilityListSetting
    {
        public MeasMethod()
        {
            Data = 0;
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasMode : ICapabilityListSetting
    {
        public MeasMode()
        {
            Data = 0;
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasScie : ICapabilityListSetting
    {
        public MeasScie()
        {
            Data = 0;
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasType : ICapabilityListSetting
    {
        public MeasType()
        {
            Data = 0;
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasUv : ICapabilityListSetting
    {
        public MeasUv()
        {
            Data = 0;
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasUvCut : ICapabilityListSetting
    {
        public MeasUvCut()
        {
            Data = 0;
            Capability = new CapabilityList();
        }
        public int Data { get; set; }
        public CapabilityList Capability { get; }
    }

    public class MeasUvLightIntensity : ICapabilityDoubleSetting
    {
        public MeasUvLightIntensity()
        {
            Data = 0;
            // A continuous value, so it is described by a double range rather than a list of
            // discrete choices.
            Capability = new CapabilityRangeDouble();
        }
        public double Data { get; set; }
        public CapabilityRangeDouble Capability { get; }
    }

    public class TestMeasCapability
    {
        /// <summary>
        /// The flags are set once here and have no setters, so an instance can't change after
        /// construction.
        /// </summary>
        public TestMeasCapability(bool isUser_, bool isType_, bool isScie_, bool isMultiAngle_)
        {
            IsUser = isUser_;
            IsType = isType_;
            IsScie = isScie_;
            IsMultiAngle = isMultiAngle_;
        }
        public bool IsUser { get; }
        public bool IsType { get; }
        public bool IsScie { get; }
        public bool IsMultiAngle { get; }
    }
}
