/*
 * Holds one CM700d environment condition and converts it in both directions between the library's
 * EnvironmentCondition_* enums and the device command enums. Received settings enter through the
 * internal constructor that takes an ECR_Command: numeric fields are copied as they are, and each
 * enum field goes through its Set...ECR method. Outgoing settings leave through GetECS_Command,
 * which fills a new ECS_Command by calling the Get...ECS methods on the current property values.
 * The Set methods and the Get methods work differently when a value matches none of their cases:
 * the Set methods quietly assign nothing, or A for the illuminant, while the Get methods call
 * WelrevelAssert.Assert2 and return a fixed fallback member.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM700d device works with ECR commands to set and retrieve environment conditions.
    /// </summary>
    public class CM700dEnvironmentConditionData
    {
        /// <summary>
        /// Constructor for CM700dEnvironmentConditionData.
        /// </summary>
        /// <param name="number">Device-provided environment condition number</param>
        /// <param name="measCondMode">Measurement condition number</param>
        /// <param name="measWaitTime">Measurement wait timeout</param>
        /// <param name="measAutoAveTimes">Counts of auto averages</param>
        /// <param name="measManualAveTimes">Counts of manual averages</param>
        /// <param name="observer">Observer</param>
        /// <param name="illuminant1">Light source 1</param>
        /// <param name="illuminant2">Light source 2</param>
        /// <param name="dispCondType">Display condition</param>
        /// <param name="colorSpace">Color space to store</param>
        /// <param name="equation">Color Space equation</param>
        /// <param name="dispCondColorIndex">Additional color indexes</param>
        public CM700dEnvironmentConditionData(
            EnvironmentCondition_KeyNumberEnum number,
            EnvironmentCondition_MeasCondModeEnum measCondMode,
            double measWaitTime,
            int measAutoAveTimes,
            int measManualAveTimes,
            EnvironmentCondition_ObserverEnum observer,
            EnvironmentCondition_IlluminantEnum illuminant1,
            EnvironmentCondition_IlluminantEnum illuminant2,
            int dispCondType,
            EnvironmentCondition_ColorSpaceEnum colorSpace,
            EnvironmentCondition_DispCondEquationEnum equation,
            EnvironmentCondition_DispCondColorIndexEnum dispCondColorIndex
            )
        {
            // Every argument is stored unchanged in the property of the same meaning, with no
            // range or consistency checks. So a negative wait time or averaging count reaches
            // GetECS_Command exactly as given.
            Number = number;
            MeasCondMode = measCondMode;
            MeasWaitTime = measWaitTime;
            MeasAutoAveTimes = measAutoAveTimes;
            MeasManualAveTimes = measManualAveTimes;
            Observer = observer;
            Illuminant1 = illuminant1;
            Illuminant2 = illuminant2;
            DispCondType = dispCondType;
            ColorSpace = colorSpace;
            Equation = equation;
            DispCondColorIndex = dispCondColorIndex;
        }

        /// <summary>
        /// Maps a key number to the ECR enum member with the same name, for example Number3 to ECR
        /// Number3. It is static and takes the number as an argument rather than reading Number, so
        /// it can be called without an instance. The instance method GetKeyNumberECS does the same
        /// mapping for the ECS enum.
        /// </summary>
        internal static ECR_KeyNumberEnum GetKeyNumberECR(EnvironmentCondition_KeyNumberEnum number)
        {
            switch (number)
            {
                case EnvironmentCondition_KeyNumberEnum.Number0: return ECR_KeyNumberEnum.Number0;
                case EnvironmentCondition_KeyNumberEnum.Number1: return ECR_KeyNumberEnum.Number1;
                case EnvironmentCondition_KeyNumberEnum.Number2: return ECR_KeyNumberEnum.Number2;
                case EnvironmentCondition_KeyNumberEnum.Number3: return ECR_KeyNumberEnum.Number3;
                case EnvironmentCondition_KeyNumberEnum.Number4: return ECR_KeyNumberEnum.Number4;
                case EnvironmentCondition_KeyNumberEnum.Number5: return ECR_KeyNumberEnum.Number5;
                case EnvironmentCondition_KeyNumberEnum.Number6: return ECR_KeyNumberEnum.Number6;
                case EnvironmentCondition_KeyNumberEnum.Number7: return ECR_KeyNumberEnum.Number7;
                case EnvironmentCondition_KeyNumberEnum.Number8: return ECR_KeyNumberEnum.Number8;
            }
            // Reached only when none of the nine cases matched, for example a value cast from an
            // integer outside those names. After the assert, Number0 is returned so the caller
            // still gets a defined member.
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetKeyNumberECR() got unknown type.", "RTB");
            return ECR_KeyNumberEnum.Number0; //dummy
        }

        /// <summary>
        /// Builds an instance from the values received in an ECR_Command. The key number is passed
        /// in separately and is not read from the command. Numeric fields are copied directly, and
        /// each enum field is translated by the matching Set...ECR method on this new instance.
        /// </summary>
        internal CM700dEnvironmentConditionData(
            EnvironmentCondition_KeyNumberEnum number,
            ECR_Command ecrcommand
            )
        {
            Number = number;
            // Properties start at their enum default. If a received value matches none of a
            // setter's cases, that setter assigns nothing, and the property stays at the default.
            SetMeasCondModeECR(ecrcommand.Recv_MeasCondMode.Value);
            MeasWaitTime = ecrcommand.Recv_WaitingTime.Value;
            MeasAutoAveTimes = ecrcommand.Recv_MeasCondAutoAve.Value;
            MeasManualAveTimes = ecrcommand.Recv_MeasCondManuAve.Value;
            SetObserverECR(ecrcommand.Recv_DispCondObs1.Value);
            // The second argument chooses the target: 1 writes Illuminant1, and 2, like any value
            // other than 1, writes Illuminant2.
            SetIlluminantECR(ecrcommand.Recv_DispCondIll1.Value, 1);
            SetIlluminantECR(ecrcommand.Recv_DispCondIll2.Value, 2);
            DispCondType = ecrcommand.Recv_DispCondType.Value;
            SetColorSpaceECR(ecrcommand.Recv_DispCondColorSpace.Value);
            SetDispCondEquationECR(ecrcommand.Recv_DispCondEquation.Value);
            SetDispCondColorIndexECR(ecrcommand.Recv_DispCondColorIndex.Value);
        }

        /// <summary>
        /// Environment condition's internal number
        /// </summary>
        public EnvironmentCondition_KeyNumberEnum Number { get; set; }
        /// <summary>
        /// Measurement condition number
        /// </summary>
        public EnvironmentCondition_MeasCondModeEnum MeasCondMode { get; set; }
        /// <summary>
        /// Measurement wait timeout
        /// </summary>
        public double MeasWaitTime { get; set; }
        /// <summary>
        /// Count of auto averages
        /// </summary>
        public int MeasAutoAveTimes { get; set; }
        /// <summary>
        /// Count of manual averages
        /// </summary>
        public int MeasManualAveTimes { get; set; }
        /// <summary>
        /// Observer
        /// </summary>
        public EnvironmentCondition_ObserverEnum Observer { get; set; }
        /// <summary>
        /// Light source 1
        /// </summary>
        public EnvironmentCondition_IlluminantEnum Illuminant1 { get; set; }
        /// <summary>
        /// Light source 2
        /// </summary>
        public EnvironmentCondition_IlluminantEnum Illuminant2 { get; set; }
        /// <summary>
        /// Display condition
        /// </summary>
        public int DispCondType { get; set; }
        /// <summary>
        /// Color space to store, into the device
        /// </summary>
        public EnvironmentCondition_ColorSpaceEnum ColorSpace { get; set; }
        /// <summary>
        /// Color space equation
        /// </summary>
        public EnvironmentCondition_DispCondEquationEnum Equation { get; set; }
        /// <summary>
        /// Additional color indexes
        /// </summary>
        public EnvironmentCondition_DispCondColorIndexEnum DispCondColorIndex { get; set; }

        /// <summary>
        /// Translates a received mode into MeasCondMode. Each case assigns and returns at once. An
        /// unmatched value falls out of the switch with nothing assigned, so the previous
        /// MeasCondMode is kept.
        /// </summary>
        internal void SetMeasCondModeECR(ECR_MeasCondModeEnum ecr_measCondMode)
        {
            switch (ecr_measCondMode)
            {
                case ECR_MeasCondModeEnum.SCI: MeasCondMode = EnvironmentCondition_MeasCondModeEnum.SCI; return;
                case ECR_MeasCondModeEnum.SCE: MeasCondMode = EnvironmentCondition_MeasCondModeEnum.SCE; return;
                case ECR_MeasCondModeEnum.SCISCE: MeasCondMode = EnvironmentCondition_MeasCondModeEnum.SCISCE; return;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one always assigns a property. newvalue starts as A, so
        /// an ECR value matching no case stores A instead of keeping the old illuminant.
        /// </summary>
        internal void SetIlluminantECR(ECR_DispCondIllEnum ecr_illuminant, int ill_no)
        {
            EnvironmentCondition_IlluminantEnum newvalue = EnvironmentCondition_IlluminantEnum.A; //dummy
            switch (ecr_illuminant)
            {
                case ECR_DispCondIllEnum.A: newvalue = EnvironmentCondition_IlluminantEnum.A; break;
                case ECR_DispCondIllEnum.C: newvalue = EnvironmentCondition_IlluminantEnum.C; break;
                case ECR_DispCondIllEnum.D50: newvalue = EnvironmentCondition_IlluminantEnum.D50; break;
                case ECR_DispCondIllEnum.D65: newvalue = EnvironmentCondition_IlluminantEnum.D65; break;
                case ECR_DispCondIllEnum.F2: newvalue = EnvironmentCondition_IlluminantEnum.F2; break;
                case ECR_DispCondIllEnum.F6: newvalue = EnvironmentCondition_IlluminantEnum.F6; break;
                case ECR_DispCondIllEnum.F7: newvalue = EnvironmentCondition_IlluminantEnum.F7; break;
                case ECR_DispCondIllEnum.F8: newvalue = EnvironmentCondition_IlluminantEnum.F8; break;
                case ECR_DispCondIllEnum.F10: newvalue = EnvironmentCondition_IlluminantEnum.F10; break;
                case ECR_DispCondIllEnum.F11: newvalue = EnvironmentCondition_IlluminantEnum.F11; break;
                case ECR_DispCondIllEnum.F12: newvalue = EnvironmentCondition_IlluminantEnum.F12; break;
                case ECR_DispCondIllEnum.NONE: newvalue = EnvironmentCondition_IlluminantEnum.NONE; break;
            }
            // Only ill_no == 1 selects Illuminant1; 2, 0 or any other number goes to Illuminant2.
            // GetIlluminantECS uses the same rule, so a set and a later get with the same ill_no
            // address the same property.
            if (ill_no == 1)
                Illuminant1 = newvalue;
            else
                Illuminant2 = newvalue;
        }

        /// <summary>
        /// Only the two observer angles are handled. Any other value leaves Observer unchanged.
        /// </summary>
        internal void SetObserverECR(ECR_DispCondObsEnum ecr_observer)
        {
            switch (ecr_observer)
            {
                case ECR_DispCondObsEnum.ANGLE2: Observer = EnvironmentCondition_ObserverEnum.ANGLE2; return;
                case ECR_DispCondObsEnum.ANGLE10: Observer = EnvironmentCondition_ObserverEnum.ANGLE10; return;
            }
        }

        /// <summary>
        /// Translates a received color-difference equation into Equation. An unmatched value
        /// assigns nothing.
        /// </summary>
        internal void SetDispCondEquationECR(ECR_DispCondEquationEnum ecr_dispType)
        {
            switch (ecr_dispType)
            {
                case ECR_DispCondEquationEnum.DE1976: Equation = EnvironmentCondition_DispCondEquationEnum.DE1976; return;
                case ECR_DispCondEquationEnum.CMC: Equation = EnvironmentCondition_DispCondEquationEnum.CMC; return;
                case ECR_DispCondEquationEnum.DE1994: Equation = EnvironmentCondition_DispCondEquationEnum.DE1994; return;
                case ECR_DispCondEquationEnum.DE2000: Equation = EnvironmentCondition_DispCondEquationEnum.DE2000; return;
            }
        }

        /// <summary>
        /// Translates a received color space into ColorSpace, case by case. Any value outside the
        /// six cases leaves ColorSpace as it was.
        /// </summary>
        internal void SetColorSpaceECR(ECR_DispCondColorSpaceEnum ecr_colorSpace)
        {
            switch (ecr_colorSpace)
            {
                case ECR_DispCondColorSpaceEnum.LAB: ColorSpace = EnvironmentCondition_ColorSpaceEnum.LAB; return;
                case ECR_DispCondColorSpaceEnum.LCH: ColorSpace = EnvironmentCondition_ColorSpaceEnum.LCH; return;
                case ECR_DispCondColorSpaceEnum.HUNTER_LAB: ColorSpace = EnvironmentCondition_ColorSpaceEnum.HUNTER_LAB; return;
                case ECR_DispCondColorSpaceEnum.YXY: ColorSpace = EnvironmentCondition_ColorSpaceEnum.YXY; return;
                case ECR_DispCondColorSpaceEnum.XYZ: ColorSpace = EnvironmentCondition_ColorSpaceEnum.XYZ; return;
                case ECR_DispCondColorSpaceEnum.MANCEL: ColorSpace = EnvironmentCondition_ColorSpaceEnum.MANCEL; return;
            }
        }

        /// <summary>
        /// Translates a received color index into DispCondColorIndex. NONE is an ordinary case
        /// here, so a received NONE does store NONE. Only values outside the seven cases leave the
        /// property unchanged.
        /// </summary>
        internal void SetDispCondColorIndexECR(ECR_DispCondColorIndexEnum ecr_dispCondColorIndex)
        {
            switch (ecr_dispCondColorIndex)
            {
                case ECR_DispCondColorIndexEnum.NONE: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.NONE; return;
                case ECR_DispCondColorIndexEnum.WHITENESS_E313_73: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.WHITENESS_E313_73; return;
                case ECR_DispCondColorIndexEnum.WHITENESS_E313_96: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.WHITENESS_E313_96; return;
                case ECR_DispCondColorIndexEnum.YELLOWNESS_E313_73: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.YELLOWNESS_E313_73; return;
                case ECR_DispCondColorIndexEnum.YELLOWNESS_D1925: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.YELLOWNESS_D1925; return;
                case ECR_DispCondColorIndexEnum.ISO_BRIGHTNESS: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.ISO_BRIGHTNESS; return;
                case ECR_DispCondColorIndexEnum.ANGLE8_GLOSS: DispCondColorIndex = EnvironmentCondition_DispCondColorIndexEnum.ANGLE8_GLOSS; return;
            }
        }

        /// <summary>
        /// The ECS counterpart of GetKeyNumberECR, but it reads the instance's Number instead of
        /// taking a parameter. Its result fills Send_EnvironmentNo in GetECS_Command.
        /// </summary>
        internal ECS_KeyNumberEnum GetKeyNumberECS()
        {
            switch (Number)
            {
                case EnvironmentCondition_KeyNumberEnum.Number0: return ECS_KeyNumberEnum.Number0;
                case EnvironmentCondition_KeyNumberEnum.Number1: return ECS_KeyNumberEnum.Number1;
                case EnvironmentCondition_KeyNumberEnum.Number2: return ECS_KeyNumberEnum.Number2;
                case EnvironmentCondition_KeyNumberEnum.Number3: return ECS_KeyNumberEnum.Number3;
                case EnvironmentCondition_KeyNumberEnum.Number4: return ECS_KeyNumberEnum.Number4;
                case EnvironmentCondition_KeyNumberEnum.Number5: return ECS_KeyNumberEnum.Number5;
                case EnvironmentCondition_KeyNumberEnum.Number6: return ECS_KeyNumberEnum.Number6;
                case EnvironmentCondition_KeyNumberEnum.Number7: return ECS_KeyNumberEnum.Number7;
                case EnvironmentCondition_KeyNumberEnum.Number8: return ECS_KeyNumberEnum.Number8;
            }
            // Fallback for a Number outside the nine cases, for example one set from a cast
            // integer through the public setter. The caller gets Number0 after the assert.
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetKeyNumberECS() got unknown type.", "RTB");
            return ECS_KeyNumberEnum.Number0; //dummy
        }

        /// <summary>
        /// Maps MeasCondMode to the ECS mode with the same name. A value outside SCI, SCE and
        /// SCISCE triggers the assert and yields SCI.
        /// </summary>
        internal ECS_MeasCondModeEnum GetMeasCondModeECS()
        {
            switch (MeasCondMode)
            {
                case EnvironmentCondition_MeasCondModeEnum.SCI: return ECS_MeasCondModeEnum.SCI;
                case EnvironmentCondition_MeasCondModeEnum.SCE: return ECS_MeasCondModeEnum.SCE;
                case EnvironmentCondition_MeasCondModeEnum.SCISCE: return ECS_MeasCondModeEnum.SCISCE;
            }
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetMeasCondModeECS() got unknown type.", "RTB");
            return ECS_MeasCondModeEnum.SCI; //dummy
        }

        /// <summary>
        /// Reads Illuminant1 when ill_no is 1 and Illuminant2 otherwise, then maps it by name. For
        /// example, with Illuminant2 = D65, GetIlluminantECS(2) returns ECS D65. A value outside
        /// the twelve cases asserts and returns A.
        /// </summary>
        internal ECS_DispCondIllEnum GetIlluminantECS(int ill_no)
        {
            // The A assignment is always replaced by the if/else that follows, so it never reaches
            // the switch.
            EnvironmentCondition_IlluminantEnum moving = EnvironmentCondition_IlluminantEnum.A; //dummy
            if (ill_no == 1)
                moving = Illuminant1;
            else
                moving = Illuminant2;
            switch (moving)
            {
                case EnvironmentCondition_IlluminantEnum.A: return ECS_DispCondIllEnum.A;
                case EnvironmentCondition_IlluminantEnum.C: return ECS_DispCondIllEnum.C;
                case EnvironmentCondition_IlluminantEnum.D50: return ECS_DispCondIllEnum.D50;
                case EnvironmentCondition_IlluminantEnum.D65: return ECS_DispCondIllEnum.D65;
                case EnvironmentCondition_IlluminantEnum.F2: return ECS_DispCondIllEnum.F2;
                case EnvironmentCondition_IlluminantEnum.F6: return ECS_DispCondIllEnum.F6;
                case EnvironmentCondition_IlluminantEnum.F7: return ECS_DispCondIllEnum.F7;
                case EnvironmentCondition_IlluminantEnum.F8: return ECS_DispCondIllEnum.F8;
                case EnvironmentCondition_IlluminantEnum.F10: return ECS_DispCondIllEnum.F10;
                case EnvironmentCondition_IlluminantEnum.F11: return ECS_DispCondIllEnum.F11;
                case EnvironmentCondition_IlluminantEnum.F12: return ECS_DispCondIllEnum.F12;
                case EnvironmentCondition_IlluminantEnum.NONE: return ECS_DispCondIllEnum.NONE;
            }
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetIlluminantECS() got unknown type.", "RTB");
            return ECS_DispCondIllEnum.A; //dummy
        }

        /// <summary>
        /// Maps Observer to the ECS observer by name. Anything other than ANGLE2 or ANGLE10 asserts
        /// and returns ANGLE2.
        /// </summary>
        internal ECS_DispCondObsEnum GetObserverECS()
        {
            switch (Observer)
            {
                case EnvironmentCondition_ObserverEnum.ANGLE2: return ECS_DispCondObsEnum.ANGLE2;
                case EnvironmentCondition_ObserverEnum.ANGLE10: return ECS_DispCondObsEnum.ANGLE10;
            }
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetObserverECS() got unknown type.", "RTB");
            return ECS_DispCondObsEnum.ANGLE2; //dummy
        }

        /// <summary>
        /// Although its name ends in ECR, this method reads Equation and returns the ECS equation
        /// enum. GetECS_Command calls it for Send_DispCondEquation. Unmatched values assert and
        /// fall back to DE1976.
        /// </summary>
        internal ECS_DispCondEquationEnum GetDispCondEquationECR()
        {
            switch (Equation)
            {
                case EnvironmentCondition_DispCondEquationEnum.DE1976: return ECS_DispCondEquationEnum.DE1976;
                case EnvironmentCondition_DispCondEquationEnum.CMC: return ECS_DispCondEquationEnum.CMC;
                case EnvironmentCondition_DispCondEquationEnum.DE1994: return ECS_DispCondEquationEnum.DE1994;
                case EnvironmentCondition_DispCondEquationEnum.DE2000: return ECS_DispCondEquationEnum.DE2000;
            }
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetDispCondEquationECR() got unknown type.", "RTB");
            return ECS_DispCondEquationEnum.DE1976; //dummy
        }

        /// <summary>
        /// Maps ColorSpace to the ECS color space by name. A value outside the six cases asserts
        /// and returns LAB.
        /// </summary>
        internal ECS_DispCondColorSpaceEnum GetColorSpaceECS()
        {
            switch (ColorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.LAB: return ECS_DispCondColorSpaceEnum.LAB;
                case EnvironmentCondition_ColorSpaceEnum.LCH: return ECS_DispCondColorSpaceEnum.LCH;
                case EnvironmentCondition_ColorSpaceEnum.HUNTER_LAB: return ECS_DispCondColorSpaceEnum.HUNTER_LAB;
                case EnvironmentCondition_ColorSpaceEnum.YXY: return ECS_DispCondColorSpaceEnum.YXY;
                case EnvironmentCondition_ColorSpaceEnum.XYZ: return ECS_DispCondColorSpaceEnum.XYZ;
                case EnvironmentCondition_ColorSpaceEnum.MANCEL: return ECS_DispCondColorSpaceEnum.MANCEL;
            }
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetColorSpaceECS() got unknown type.", "RTB");
            return ECS_DispCondColorSpaceEnum.LAB; //dummy
        }

        /// <summary>
        /// Maps DispCondColorIndex to the ECS color index. NONE maps to ECS NONE, which is also the
        /// fallback returned after the assert.
        /// </summary>
        internal ECS_DispCondColorIndexEnum GetDispCondColorIndex()
        {
            switch (DispCondColorIndex)
            {
                case EnvironmentCondition_DispCondColorIndexEnum.NONE: return ECS_DispCondColorIndexEnum.NONE;
                case EnvironmentCondition_DispCondColorIndexEnum.WHITENESS_E313_73: return ECS_DispCondColorIndexEnum.WHITENESS_E313_73;
                case EnvironmentCondition_DispCondColorIndexEnum.WHITENESS_E313_96: return ECS_DispCondColorIndexEnum.WHITENESS_E313_96;
                case EnvironmentCondition_DispCondColorIndexEnum.YELLOWNESS_E313_73: return ECS_DispCondColorIndexEnum.YELLOWNESS_E313_73;
                case EnvironmentCondition_DispCondColorIndexEnum.YELLOWNESS_D1925: return ECS_DispCondColorIndexEnum.YELLOWNESS_D1925;
                case EnvironmentCondition_DispCondColorIndexEnum.ISO_BRIGHTNESS: return ECS_DispCondColorIndexEnum.ISO_BRIGHTNESS;
                case EnvironmentCondition_DispCondColorIndexEnum.ANGLE8_GLOSS: return ECS_DispCondColorIndexEnum.ANGLE8_GLOSS;
            }
            WelrevelAssert.Assert2(false, "UNKNOWN CASE PASSED!", "GetDispCondColorIndex() got unknown type.", "RTB");
            return ECS_DispCondColorIndexEnum.NONE; //dummy
        }

        /// <summary>
        /// Creates a new ECS_Command on every call and sets one Send_ field for each property, in
        /// the same order that the ECR constructor reads the Recv_ fields. For values that matched
        /// a case on the way in, building an instance from an ECR_Command and then calling this
        /// method sends the same settings back. An example is SCE, 2 auto averages and D65/A, which
        /// comes back out unchanged. The SensorInfo argument plays no part in any of the shown
        /// assignments.
        /// </summary>
        internal ECS_Command GetECS_Command(SensorInfo info)
        {
            var command = new ECS_Command();
            // The environment number comes from the instance's Number, not from any received data.
            // So the command targets whichever slot Number currently holds.
            command.Send_EnvironmentNo.Value = GetKeyNumberECS();
            command.Send_MeasCondMode.Value = GetMeasCondModeECS();
            // The wait time and both averaging counts are copied as they are, with no conversion
            // or clamping.
            command.Send_WaitingTime.Value = MeasWaitTime;
            command.Send_MeasCondAutoAve.Value = MeasAutoAveTimes;
            command.Send_MeasCondManuAve.Value = MeasManualAveTimes;
            command.Send_DispCondObs1.Value = GetObserverECS();
            // Illuminant slots 1 and 2 are read separately, each through the same ill_no rule used
            // by SetIlluminantECR.
            command.Send_DispCondIll1.Value = GetIlluminantECS(1);
            command.Send_DispCondIll2.Value = GetIlluminantECS(2);
            // DispCondType is a plain int, so it is copied without any mapping.
            command.Send_DispCondType.Value = DispCondType;
            command.Send_DispCondColorSpace.Value = GetColorSpaceECS();
            command.Send_DispCondEquation.Value = GetDispCondEquationECR();
            command.Send_DispCondColorIndex.Value = GetDispCondColorIndex();
            return command;
        }
    }
}
