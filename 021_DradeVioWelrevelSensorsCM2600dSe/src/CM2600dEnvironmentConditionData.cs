/*
 * Holds one CM2600d measurement and display condition set and converts it to and from serial
 * command parameters. Incoming data follows one path: the internal constructor reads an
 * ECR_Command, and the Set…ECR helpers translate each ECR enum into the matching
 * EnvironmentCondition enum stored here. Outgoing data follows the other: GetECS_Command builds a
 * new ECS_Command and fills it through the Get…ECS helpers, which map each stored enum back to its
 * ECS counterpart. On receive, most unmatched enum values simply leave the field unchanged. On
 * send, an unmatched value calls WelrevelAssert.Assert2 and falls back to a fixed default.
 * IsValidData is a separate range check on two integer fields, and GetECS_Command does not call
 * it.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Mutable value holder. Every field has a plain public property, so any combination of values
    /// can be stored. Validity is only judged by IsValidData and by the defaults inside the Get…ECS
    /// helpers.
    /// </summary>
    public class CM2600dEnvironmentConditionData
    {
        /// <summary>
        /// Declared bounds for a condition number. Number is stored exactly as given, and nothing
        /// in this class compares it to these constants.
        /// </summary>
        public const int COND_NUMBER_MIN = 1;

        public const int COND_NUMBER_MAX = 6;

        /// <summary>
        /// Condition number sent as Send_EnvironmentNo. In the internal constructor it comes from
        /// the caller's argument, not from the ECR reply.
        /// </summary>
        private Int32                       _number;

        private EnvironmentCondition_GeometryEnum _geometry;

        private EnvironmentCondition_UVEnum  _uvType;

        /// <summary>
        /// Illuminant1 and Illuminant2 are chosen by the ill_no argument of SetIlluminantECR and
        /// GetIlluminantECS. The value 1 selects this field, and any other value selects the second
        /// one.
        /// </summary>
        private EnvironmentCondition_IlluminantEnum _illuminant1;

        private EnvironmentCondition_IlluminantEnum _illuminant2;

        private EnvironmentCondition_ObserverEnum   _observer;

        private EnvironmentCondition_DispTypeEnum   _dispType;

        private EnvironmentCondition_ColorSpaceEnum _colorSpace;

        /// <summary>
        /// Manual averaging count. IsValidData accepts 0 or any value from 2 to 30 inclusive.
        /// </summary>
        private Int32                            _measManuAveTimes;

        private Int32                            _standerdDeviationSCI;

        private Int32                            _standerdDeviationSCE;

        private EnvironmentCondition_MeasAutoAveTimesEnum  _measAutoAveTimes;

        /// <summary>
        /// Travels in the MeasuredLatency parameter in both directions: read from
        /// Recv_MeasuredLatency and written to Send_MeasuredLatency.
        /// </summary>
        private Int32                           _measWaitTime;

        /// <summary>
        /// Index checked by IsValidData against a caller-supplied target data count, where 0 up to
        /// that count inclusive passes.
        /// </summary>
        private Int32                           _targetNo;

        /// <summary>
        /// Converted to and from bytes with the CP932 character set in both the ECR constructor and
        /// GetECS_Command.
        /// </summary>
        private String                          _comment;

        /// <summary>
        /// Builds a condition directly from public enum values. Each argument goes through its
        /// property setter, which stores it with no check and no enum translation, so out-of-range
        /// numbers survive until IsValidData or the Get…ECS helpers see them.
        /// </summary>
        public CM2600dEnvironmentConditionData(Int32 number,
                                                  EnvironmentCondition_GeometryEnum geometry,
                                                  EnvironmentCondition_UVEnum uvtype,
                                                  EnvironmentCondition_IlluminantEnum illuminant1,
                                                  EnvironmentCondition_IlluminantEnum illuminant2,
                                                  EnvironmentCondition_ObserverEnum observer,
                                                  EnvironmentCondition_DispTypeEnum disptype,
                                                  EnvironmentCondition_ColorSpaceEnum colorspace,
                                                  Int32 manuAveTimes,
                                                  Int32 standerdDeviationSCI,
                                                  Int32 standerdDeviationSCE,
                                                  EnvironmentCondition_MeasAutoAveTimesEnum measAutoAveTimes,
                                                  Int32 measWaitTime,
                                                  Int32 targetNo,
                                                  String comment)
        {
           // The field starts empty, but the Comment assignment at the end replaces it. A null
           // comment argument therefore leaves Comment null.
           _comment         = String.Empty;
           
           this.Number           = number;
           this.Geometry         = geometry;
           this.UvType           = uvtype;
           this.Illuminant1      = illuminant1;
           this.Illuminant2      = illuminant2;
           this.Observer         = observer;
           this.DispType         = disptype;
           this.ColorSpace       = colorspace;
           this.MeasManuAveTimes = manuAveTimes;
           this.StanderdDeviationSCI = standerdDeviationSCI;
           this.StanderdDeviationSCE = standerdDeviationSCE;
           this.MeasAutoAveTimes = measAutoAveTimes;
           this.MeasWaitTime     = measWaitTime;
           this.TargetNo         = targetNo;
           this.Comment          = comment;
        }

        /// <summary>
        /// Builds a condition from a received ECR reply. The caller supplies the condition number,
        /// and every other field is read from the command's Recv_ parameters. Enum parameters go
        /// through the Set…ECR helpers, and integer parameters are copied as is.
        /// </summary>
        internal CM2600dEnvironmentConditionData(Int32 number, ECR_Command ecrcommand)
        {
            _comment = String.Empty;
            
            // ECRコマンド受信書式の設定
            this.Number = number;

            // Each cast expects the Recv_ parameter to be a SerialCommandParameter_t of exactly
            // that value type. Any other runtime type throws InvalidCastException and construction
            // fails.
            this.SetGeometryECR(((SerialCommandParameter_t<ECR_MeasCondGeometryEnum>)ecrcommand.Recv_MeasCondGeometry).Value);
            this.SetUvTypeECR(((SerialCommandParameter_t<ECR_MeasUVEnum>)ecrcommand.Recv_MeasUV).Value);
            // The same helper fills both illuminants. The second argument, 1 or 2, picks which
            // property receives the translated value.
            this.SetIlluminantECR(((SerialCommandParameter_t<ECR_DispCondIllEnum>)ecrcommand.Recv_DispCondIll1).Value, 1);
            this.SetIlluminantECR(((SerialCommandParameter_t<ECR_DispCondIllEnum>)ecrcommand.Recv_DispCondIll2).Value, 2);
            this.SetObserverECR(((SerialCommandParameter_t<ECR_DispCondObsEnum>)ecrcommand.Recv_DispCondObs1).Value);
            this.SetDispTypeECR(((SerialCommandParameter_t<ECR_DispCondTypeEnum>)ecrcommand.Recv_DispCondType).Value);
            this.SetColorSpaceECR(((SerialCommandParameter_t<ECR_DispCondColorSpaceEnum>)ecrcommand.Recv_DispCondColorSpace).Value);
            // Integer values are copied unchanged, with no range check here. A received manual
            // averaging count of 1 is stored even though IsValidData would later reject it.
            this.MeasManuAveTimes = ((SerialCommandParameter_t<Int32>)ecrcommand.Recv_MeasCondManuAve).Value;
            this.StanderdDeviationSCI = ((SerialCommandParameter_t<Int32>)ecrcommand.Recv_StanderdDeviationSCI).Value;
            this.StanderdDeviationSCE = ((SerialCommandParameter_t<Int32>)ecrcommand.Recv_StanderdDeviationSCE).Value;
            this.SetMeasAutoAveTimesECR(((SerialCommandParameter_t<ECR_MeasAutoAveTimesEnum>)ecrcommand.Recv_MeasCondAutoAve).Value);
            // The device's MeasuredLatency value becomes MeasWaitTime. GetECS_Command sends it
            // back under Send_MeasuredLatency.
            this.MeasWaitTime = ((SerialCommandParameter_t<Int32>)ecrcommand.Recv_MeasuredLatency).Value;

            // ターゲットNo
            this.TargetNo = ((SerialCommandParameter_t<Int32>)ecrcommand.Recv_TargetNo).Value;

            // The comment bytes are decoded as code page 932. GetECS_Command encodes with the same
            // character set, so a received comment can be sent back in the same form.
            this.Comment = ecrcommand.Recv_Comment.AsString(SensorStringCharSet.CP932);
        }

        /// <summary>
        /// Plain storage with no range check. COND_NUMBER_MIN and COND_NUMBER_MAX are not applied
        /// here.
        /// </summary>
        public Int32 Number
        {
            get
            {   return _number;     }

            set
            {
                _number = value;
            }
        }

        public EnvironmentCondition_GeometryEnum  Geometry
        {
            get
            {   return _geometry;     }

            set
            {
                _geometry = value;
            }
        }

        public EnvironmentCondition_UVEnum UvType
        {
            get
            {   return _uvType;     }

            set
            {
                _uvType = value;
            }
        }

        public EnvironmentCondition_IlluminantEnum Illuminant1
        {
            get
            {   return _illuminant1;     }

            set
            {
                 _illuminant1 = value;
            }
        }

        public EnvironmentCondition_IlluminantEnum Illuminant2
        {
            get
            {   return _illuminant2;     }

            set
            {   _illuminant2 = value;  }
        }

        public EnvironmentCondition_ObserverEnum Observer
        {
            get
            {   return _observer;     }

            set
            {   _observer = value;     }
        }

        public EnvironmentCondition_DispTypeEnum DispType
        {
            get
            {   return _dispType;     }

            set
            {   _dispType = value;     }
        }

        public EnvironmentCondition_ColorSpaceEnum ColorSpace
        {
            get
            {   return _colorSpace;     }

            set
            {   _colorSpace = value;     }
        }

        /// <summary>
        /// Accepts any integer. The 0-or-2..30 rule lives only in IsValidData.
        /// </summary>
        public Int32 MeasManuAveTimes
        {
            get
            {   return _measManuAveTimes;     }

            set
            {
                _measManuAveTimes = value;
            }
        }

        public Int32 StanderdDeviationSCI
        {
            get
            {   return _standerdDeviationSCI;     }

            set
            {   _standerdDeviationSCI = value;     }
        }

        public Int32 StanderdDeviationSCE
        {
            get
            {   return _standerdDeviationSCE;     }

            set
            {   _standerdDeviationSCE = value;     }
        }

        public EnvironmentCondition_MeasAutoAveTimesEnum  MeasAutoAveTimes
        {
            get
            {   return this._measAutoAveTimes;     }

            set
            {
                _measAutoAveTimes = value;
            }
        }

        public Int32 MeasWaitTime
        {
            get
            {   return _measWaitTime;     }

            set
            {   _measWaitTime = value;     }
        }

        /// <summary>
        /// Accepts any integer, including negatives. Only IsValidData compares it with the target
        /// data count.
        /// </summary>
        public Int32 TargetNo
        {
            get
            {   return _targetNo;     }

            set
            {   _targetNo = value;     }
        }

        /// <summary>
        /// May hold null if null is assigned, because the setter stores the value as given.
        /// </summary>
        public String Comment
        {
            get
            {   return _comment;     }

            set
            {   _comment = value;     }
        }

        /// <summary>
        /// Translates the received geometry value one-to-one into the stored enum, for example ECR
        /// MavSci to EnvironmentCondition MavSci.
        /// </summary>
        internal void SetGeometryECR(ECR_MeasCondGeometryEnum ecr_geometry)
        {
            switch(ecr_geometry)
            {
                case ECR_MeasCondGeometryEnum.MavSciSce:
                    this.Geometry = EnvironmentCondition_GeometryEnum.MavSciSce;
                    break;

                case ECR_MeasCondGeometryEnum.MavSci:
                    this.Geometry = EnvironmentCondition_GeometryEnum.MavSci;
                    break;

                case ECR_MeasCondGeometryEnum.MavSce:
                    this.Geometry = EnvironmentCondition_GeometryEnum.MavSce;
                    break;

                case ECR_MeasCondGeometryEnum.SavSciSce:
                    this.Geometry = EnvironmentCondition_GeometryEnum.SavSciSce;
                    break;

                case ECR_MeasCondGeometryEnum.SavSci:
                    this.Geometry = EnvironmentCondition_GeometryEnum.SavSci;
                    break;
                
                case ECR_MeasCondGeometryEnum.SavSce:
                    this.Geometry = EnvironmentCondition_GeometryEnum.SavSce;
                    break;

                // An unrecognised value changes nothing, so Geometry keeps its previous value. On
                // a freshly built object that is the enum's default value.
                default:
                    break;
            }
        }

        /// <summary>
        /// One-to-one translation of the three UV modes. Any other received value leaves UvType
        /// unchanged through the empty default branch.
        /// </summary>
        internal void SetUvTypeECR(ECR_MeasUVEnum ecr_uvtype)
        {
            switch(ecr_uvtype)
            {
                case ECR_MeasUVEnum.Normal:
                    this.UvType = EnvironmentCondition_UVEnum.Normal;
                    break;

                case ECR_MeasUVEnum.Cut:
                    this.UvType = EnvironmentCondition_UVEnum.Cut;
                    break;

                case ECR_MeasUVEnum.Adjust:
                    this.UvType = EnvironmentCondition_UVEnum.Adjust;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Translates a received illuminant and stores it in Illuminant1 or Illuminant2. Unlike the
        /// other Set…ECR helpers, an unmatched input does not keep the old value: it ends up as
        /// None.
        /// </summary>
        internal void SetIlluminantECR(ECR_DispCondIllEnum ecr_illuminant, Int32 ill_no)
        {
            // Starting from None is what turns an unmatched ECR value into None. If none of the
            // switch cases match, this initial value is what gets assigned.
            EnvironmentCondition_IlluminantEnum illuminant = EnvironmentCondition_IlluminantEnum.None;

            switch(ecr_illuminant)
            {
                case ECR_DispCondIllEnum.D65:
                    illuminant = EnvironmentCondition_IlluminantEnum.D65;
                    break;

                case ECR_DispCondIllEnum.D50:
                    illuminant = EnvironmentCondition_IlluminantEnum.D50;
                    break;

                case ECR_DispCondIllEnum.C:
                    illuminant = EnvironmentCondition_IlluminantEnum.C;
                    break;

                case ECR_DispCondIllEnum.A:
                    illuminant = EnvironmentCondition_IlluminantEnum.A;
                    break;

                case ECR_DispCondIllEnum.F2:
                    illuminant = EnvironmentCondition_IlluminantEnum.F2;
                    break;

                case ECR_DispCondIllEnum.F6:
                    illuminant = EnvironmentCondition_IlluminantEnum.F6;
                    break;

                case ECR_DispCondIllEnum.F7:
                    illuminant = EnvironmentCondition_IlluminantEnum.F7;
                    break;

                case ECR_DispCondIllEnum.F8:
                    illuminant = EnvironmentCondition_IlluminantEnum.F8;
                    break;

                case ECR_DispCondIllEnum.F10:
                    illuminant = EnvironmentCondition_IlluminantEnum.F10;
                    break;

                case ECR_DispCondIllEnum.F11:
                    illuminant = EnvironmentCondition_IlluminantEnum.F11;
                    break;

                case ECR_DispCondIllEnum.F12:
                    illuminant = EnvironmentCondition_IlluminantEnum.F12;
                    break;

                case ECR_DispCondIllEnum.None:
                    illuminant = EnvironmentCondition_IlluminantEnum.None;
                    break;             
            }

            // Only the exact value 1 selects the first illuminant. For example, ill_no 2, 0 or 3
            // all write Illuminant2.
            if (ill_no == 1)
            {
                this.Illuminant1 = illuminant;
            }
            else
            {
                this.Illuminant2 = illuminant;
            }
        }

        /// <summary>
        /// Only Angle10 and Angle2 are mapped, and there is no default branch. Any other value
        /// leaves Observer as it was.
        /// </summary>
        internal void SetObserverECR(ECR_DispCondObsEnum ecr_observer)
        {
            switch(ecr_observer)
            {
                case ECR_DispCondObsEnum.Angle10:
                    this.Observer = EnvironmentCondition_ObserverEnum.Angle10;
                    break;

                case ECR_DispCondObsEnum.Angle2:
                    this.Observer = EnvironmentCondition_ObserverEnum.Angle2;
                    break;
            }
        }

        /// <summary>
        /// Maps the five known display types. An unmatched value leaves DispType unchanged, since
        /// the switch has no default branch.
        /// </summary>
        internal void SetDispTypeECR(ECR_DispCondTypeEnum ecr_dispType)
        {
            switch(ecr_dispType)
            {
                case ECR_DispCondTypeEnum.ColorDiffAbsoluteValue:
                    this.DispType = EnvironmentCondition_DispTypeEnum.ColorDiffAbsoluteValue;
                    break;

                case ECR_DispCondTypeEnum.OkNg:
                    this.DispType = EnvironmentCondition_DispTypeEnum.OkNg;
                    break;

                case ECR_DispCondTypeEnum.ColorChart:
                    this.DispType = EnvironmentCondition_DispTypeEnum.ColorChart;
                    break;

                case ECR_DispCondTypeEnum.SpectrumGraph:
                    this.DispType = EnvironmentCondition_DispTypeEnum.SpectrumGraph;
                    break;

                case ECR_DispCondTypeEnum.Evaluation:
                    this.DispType = EnvironmentCondition_DispTypeEnum.Evaluation;
                    break;
            }
        }

        /// <summary>
        /// One-to-one mapping of each listed colour space, such as ECR Lab_CIE00 to
        /// EnvironmentCondition Lab_CIE00. An unlisted value leaves ColorSpace unchanged.
        /// </summary>
        internal void SetColorSpaceECR(ECR_DispCondColorSpaceEnum ecr_colorSpace)
        {
            switch (ecr_colorSpace)
            {
                case ECR_DispCondColorSpaceEnum.Lab_E:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.Lab_E;
                    break;

                case ECR_DispCondColorSpaceEnum.LCh_E:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.LCh_E;
                    break;

                case ECR_DispCondColorSpaceEnum.LCh_CMC1_1:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1;
                    break;

                case ECR_DispCondColorSpaceEnum.LCh_CMC2_1:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1;
                    break;

                case ECR_DispCondColorSpaceEnum.XYZ:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.XYZ;
                    break;

                case ECR_DispCondColorSpaceEnum.LCh_CIE94:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.LCh_CIE94;
                    break;

                case ECR_DispCondColorSpaceEnum.HunterLab:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.HunterLab;
                    break;

                case ECR_DispCondColorSpaceEnum.Yxy:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.Yxy;
                    break;

                case ECR_DispCondColorSpaceEnum.Mancel:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.Mancel;
                    break;

                case ECR_DispCondColorSpaceEnum.WI_ASTM_E313:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313;
                    break;

                case ECR_DispCondColorSpaceEnum.WI_CIE:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.WI_CIE;
                    break;

                case ECR_DispCondColorSpaceEnum.YI_ASTM_E313:
                    this.ColorSpace =EnvironmentCondition_ColorSpaceEnum.YI_ASTM_E313;
                    break;

                case ECR_DispCondColorSpaceEnum.YI_ASTM_D1925:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925;
                    break;

                case ECR_DispCondColorSpaceEnum.B_ISO_2470:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.B_ISO_2470;
                    break;

                case ECR_DispCondColorSpaceEnum.Concentration_A:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.Concentration_A;
                    break;

                case ECR_DispCondColorSpaceEnum.Concentration_T:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.Concentration_T;
                    break;

                case ECR_DispCondColorSpaceEnum.WG_TVGG:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.WG_TVGG;
                    break;

                case ECR_DispCondColorSpaceEnum.WI_Tint_CIE:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.WI_Tint_CIE;
                    break;

                case ECR_DispCondColorSpaceEnum.Lab_CIE00:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.Lab_CIE00;
                    break;

                case ECR_DispCondColorSpaceEnum.LCh_CIE00:
                    this.ColorSpace = EnvironmentCondition_ColorSpaceEnum.LCh_CIE00;
                    break;
            }
        }

        /// <summary>
        /// Maps the four automatic averaging settings: Times_1, Times_3, Times_5 and Times_8. Any
        /// other value leaves MeasAutoAveTimes as it was.
        /// </summary>
        internal void SetMeasAutoAveTimesECR(ECR_MeasAutoAveTimesEnum ecr_measAutoAveTimes)
        {
            switch(ecr_measAutoAveTimes)
            {
                case ECR_MeasAutoAveTimesEnum.Times_1:
                    this.MeasAutoAveTimes = EnvironmentCondition_MeasAutoAveTimesEnum.Times_1;
                    break;

                case ECR_MeasAutoAveTimesEnum.Times_3:
                    this.MeasAutoAveTimes = EnvironmentCondition_MeasAutoAveTimesEnum.Times_3;
                    break;

                case ECR_MeasAutoAveTimesEnum.Times_5:
                    this.MeasAutoAveTimes = EnvironmentCondition_MeasAutoAveTimesEnum.Times_5;
                    break;

                case ECR_MeasAutoAveTimesEnum.Times_8:
                    this.MeasAutoAveTimes = EnvironmentCondition_MeasAutoAveTimesEnum.Times_8;
                    break;
            }
        }

        /// <summary>
        /// Reverse of SetGeometryECR, used by GetECS_Command. The result is returned rather than
        /// stored, so calling it never changes this object.
        /// </summary>
        internal ECS_MeasCondGeometryEnum GetGeometryECS()
        {
            switch(this.Geometry)
            {
                case EnvironmentCondition_GeometryEnum.MavSciSce:
                    return ECS_MeasCondGeometryEnum.MavSciSce;

                case EnvironmentCondition_GeometryEnum.MavSci:
                    return ECS_MeasCondGeometryEnum.MavSci;

                case EnvironmentCondition_GeometryEnum.MavSce:
                    return ECS_MeasCondGeometryEnum.MavSce;

                case EnvironmentCondition_GeometryEnum.SavSciSce:
                    return ECS_MeasCondGeometryEnum.SavSciSce;

                case EnvironmentCondition_GeometryEnum.SavSci:
                    return ECS_MeasCondGeometryEnum.SavSci;

                case EnvironmentCondition_GeometryEnum.SavSce:
                    return ECS_MeasCondGeometryEnum.SavSce;

                default:
                    // Reached only when Geometry holds a value outside the six listed cases.
                    // Assert2 is called with false, and if it returns, MavSciSce is sent in place
                    // of the stored value.
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 457);
                    return ECS_MeasCondGeometryEnum.MavSciSce;
            }
        }

        /// <summary>
        /// Maps UvType back to the send enum. An unmatched value asserts and then yields Normal.
        /// </summary>
        internal ECS_MeasUVEnum GetUvTypeECS()
        {
            switch(this.UvType)
            {
                case EnvironmentCondition_UVEnum.Normal:
                    return ECS_MeasUVEnum.Normal;

                case EnvironmentCondition_UVEnum.Cut:
                    return ECS_MeasUVEnum.Cut;

                case EnvironmentCondition_UVEnum.Adjust:
                    return ECS_MeasUVEnum.Adjust;

                default:
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14002_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 473);
                    return ECS_MeasUVEnum.Normal;
            }
        }

        /// <summary>
        /// Reads Illuminant1 when ill_no is 1 and Illuminant2 for any other value, mirroring
        /// SetIlluminantECR. It then maps the chosen value to the send enum.
        /// </summary>
        internal ECS_DispCondIllEnum GetIlluminantECS(Int32 ill_no)
        {
            // The initial None is always overwritten by one of the two branches below. It exists
            // only so the local is definitely assigned.
            EnvironmentCondition_IlluminantEnum illuminant = EnvironmentCondition_IlluminantEnum.None;

            if (ill_no == 1)
            {
                illuminant = this.Illuminant1;
            }
            else
            {
                illuminant = this.Illuminant2;
            }

            switch(illuminant)
            {
                case EnvironmentCondition_IlluminantEnum.D65:
                    return ECS_DispCondIllEnum.D65;

                case EnvironmentCondition_IlluminantEnum.D50:
                    return ECS_DispCondIllEnum.D50;
                  
                case EnvironmentCondition_IlluminantEnum.C:
                    return ECS_DispCondIllEnum.C;

                case EnvironmentCondition_IlluminantEnum.A:
                    return ECS_DispCondIllEnum.A;
                     
                case EnvironmentCondition_IlluminantEnum.F2:
                    return ECS_DispCondIllEnum.F2;

                case EnvironmentCondition_IlluminantEnum.F6:
                    return ECS_DispCondIllEnum.F6;

                case EnvironmentCondition_IlluminantEnum.F7:
                    return ECS_DispCondIllEnum.F7;

                case EnvironmentCondition_IlluminantEnum.F8:
                    return ECS_DispCondIllEnum.F8;

                case EnvironmentCondition_IlluminantEnum.F10:
                    return ECS_DispCondIllEnum.F10;

                case EnvironmentCondition_IlluminantEnum.F11:
                    return ECS_DispCondIllEnum.F11;

                case EnvironmentCondition_IlluminantEnum.F12:
                    return ECS_DispCondIllEnum.F12;

                case EnvironmentCondition_IlluminantEnum.None:
                    return ECS_DispCondIllEnum.None;

                default:
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14004_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 509);
                    // None is both a valid mapping and the fallback after the assertion. Either
                    // way, an unmatched illuminant goes out as None.
                    return ECS_DispCondIllEnum.None;
            }
        }

        /// <summary>
        /// Maps Observer back to the send enum. A value other than Angle10 or Angle2 asserts and
        /// yields Angle10.
        /// </summary>
        internal ECS_DispCondObsEnum GetObserverECS()
        {
            switch(this.Observer)
            {
                case EnvironmentCondition_ObserverEnum.Angle10:
                    return ECS_DispCondObsEnum.Angle10;

                case EnvironmentCondition_ObserverEnum.Angle2:
                    return ECS_DispCondObsEnum.Angle2;

                default:
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14006_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 524);
                    return ECS_DispCondObsEnum.Angle10;
            }
        }

        /// <summary>
        /// Maps DispType back to the send enum. An unmatched value asserts and yields
        /// ColorDiffAbsoluteValue.
        /// </summary>
        internal ECS_DispCondTypeEnum GetDispTypeECS()
        {
            switch(this.DispType)
            {
                case EnvironmentCondition_DispTypeEnum.ColorDiffAbsoluteValue:
                    return ECS_DispCondTypeEnum.ColorDiffAbsoluteValue;

                case EnvironmentCondition_DispTypeEnum.OkNg:
                    return ECS_DispCondTypeEnum.OkNg;

                case EnvironmentCondition_DispTypeEnum.ColorChart:
                    return ECS_DispCondTypeEnum.ColorChart;

                case EnvironmentCondition_DispTypeEnum.SpectrumGraph:
                    return ECS_DispCondTypeEnum.SpectrumGraph;

                case EnvironmentCondition_DispTypeEnum.Evaluation:
                    return ECS_DispCondTypeEnum.Evaluation;

                default:
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14008_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 542);
                    return ECS_DispCondTypeEnum.ColorDiffAbsoluteValue;
            }
        }

        /// <summary>
        /// Maps ColorSpace back to the send enum, case for case with SetColorSpaceECR. An unmatched
        /// value asserts and yields Lab_E.
        /// </summary>
        internal ECS_DispCondColorSpaceEnum GetColorSpaceECS()
        {
            switch(this.ColorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                    return ECS_DispCondColorSpaceEnum.Lab_E;

                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                    return ECS_DispCondColorSpaceEnum.LCh_E;

                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                    return ECS_DispCondColorSpaceEnum.LCh_CMC1_1;

                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                    return ECS_DispCondColorSpaceEnum.LCh_CMC2_1;

                case EnvironmentCondition_ColorSpaceEnum.XYZ:
                    return ECS_DispCondColorSpaceEnum.XYZ;

                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                    return ECS_DispCondColorSpaceEnum.LCh_CIE94;

                case EnvironmentCondition_ColorSpaceEnum.HunterLab:
                    return ECS_DispCondColorSpaceEnum.HunterLab;

                case EnvironmentCondition_ColorSpaceEnum.Yxy:
                    return ECS_DispCondColorSpaceEnum.Yxy;

                case EnvironmentCondition_ColorSpaceEnum.Mancel:
                    return ECS_DispCondColorSpaceEnum.Mancel;

                case EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313:
                    return ECS_DispCondColorSpaceEnum.WI_ASTM_E313;

                case EnvironmentCondition_ColorSpaceEnum.WI_CIE:
                    return ECS_DispCondColorSpaceEnum.WI_CIE;

                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_E313:
                    return ECS_DispCondColorSpaceEnum.YI_ASTM_E313;

                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925:
                    return ECS_DispCondColorSpaceEnum.YI_ASTM_D1925;

                case EnvironmentCondition_ColorSpaceEnum.B_ISO_2470:
                    return ECS_DispCondColorSpaceEnum.B_ISO_2470;

                case EnvironmentCondition_ColorSpaceEnum.Concentration_A:
                    return ECS_DispCondColorSpaceEnum.Concentration_A;

                case EnvironmentCondition_ColorSpaceEnum.Concentration_T:
                    return ECS_DispCondColorSpaceEnum.Concentration_T;

                case EnvironmentCondition_ColorSpaceEnum.WG_TVGG:
                    return ECS_DispCondColorSpaceEnum.WG_TVGG;

                case EnvironmentCondition_ColorSpaceEnum.WI_Tint_CIE:
                    return ECS_DispCondColorSpaceEnum.WI_Tint_CIE;

                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                    return ECS_DispCondColorSpaceEnum.Lab_CIE00;

                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    return ECS_DispCondColorSpaceEnum.LCh_CIE00;

                default:
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14010_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 575);
                    return ECS_DispCondColorSpaceEnum.Lab_E;
            }
        }

        /// <summary>
        /// Maps MeasAutoAveTimes back to the send enum. An unmatched value asserts and yields
        /// Times_1.
        /// </summary>
        internal ECS_MeasAutoAveTimesEnum GetMeasAutoAveTimesECS()
        {
            switch(this.MeasAutoAveTimes)
            {
                case EnvironmentCondition_MeasAutoAveTimesEnum.Times_1:
                    return ECS_MeasAutoAveTimesEnum.Times_1;

                case EnvironmentCondition_MeasAutoAveTimesEnum.Times_3:
                    return ECS_MeasAutoAveTimesEnum.Times_3;

                case EnvironmentCondition_MeasAutoAveTimesEnum.Times_5:
                    return ECS_MeasAutoAveTimesEnum.Times_5;

                case EnvironmentCondition_MeasAutoAveTimesEnum.Times_8:
                    return ECS_MeasAutoAveTimesEnum.Times_8;

                default:
                    WelrevelAssert.Assert2(false, CM2600dStringId.Common, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14012_EnvCondition, CM2600dStringId.Sensors_CM2600dSensor_CM2600d_14000_InvalidValue, 592);
                    return ECS_MeasAutoAveTimesEnum.Times_1;
            }
        }

        /// <summary>
        /// Returns false if either integer rule fails, and true otherwise. MeasManuAveTimes must be
        /// 0 or within 2..30, and TargetNo must be within 0..targetDataCount inclusive. The enum
        /// fields are not checked here.
        /// </summary>
        public Boolean IsValidData(Int32 targetDataCount)
        {
            // 数値で覚えます。SCを流用
            if (MeasManuAveTimes != 0)
            {
                // Zero skips this test entirely. For example, 2 and 30 pass, while 1 and 31 return
                // false.
                if (MeasManuAveTimes < 2 || 30 < MeasManuAveTimes)
                {
                    return false;
                }
            }

            // ターゲットNoがターゲットデータの範囲を超えている場合はエラー
            if (TargetNo < 0 || targetDataCount < TargetNo)
            {
                // With targetDataCount 5, TargetNo values 0 through 5 pass, while 6 or -1 end
                // here. The upper bound is inclusive.
                return false;
            }

            // Both checks passed, including the case where MeasManuAveTimes is 0.
            return true;
        }

        /// <summary>
        /// Builds a fresh outgoing command from the current field values. Each enum goes through
        /// its Get…ECS helper, so an unmapped value triggers that helper's assertion. Integer
        /// fields are copied without the IsValidData check, so callers that need validation must
        /// call IsValidData themselves.
        /// </summary>
        internal ECS_Command GetECS_Command(SensorInfo info)
        {
            // The firmware version from the given SensorInfo is passed to the ECS_Command
            // constructor. Every parameter set below is cast to SerialCommandParameter_t of the
            // matching type, and a mismatched parameter type would throw InvalidCastException
            // before the command is returned.
            ECS_Command command = new ECS_Command(info.FirmwareVersion);

            // 付属属性
            ((SerialCommandParameter_t<Int32>)command.Send_EnvironmentNo).Value           = this.Number;

            // パラメーターを設定
            ((SerialCommandParameter_t<ECS_MeasCondGeometryEnum>)command.Send_MeasCondGeometry).Value = this.GetGeometryECS();
            ((SerialCommandParameter_t<ECS_MeasUVEnum>)command.Send_MeasUV).Value = this.GetUvTypeECS();
            ((SerialCommandParameter_t<ECS_DispCondIllEnum>)command.Send_DispCondIll1).Value     = this.GetIlluminantECS(1);
            ((SerialCommandParameter_t<ECS_DispCondIllEnum>)command.Send_DispCondIll2).Value     = this.GetIlluminantECS(2);
            ((SerialCommandParameter_t<ECS_DispCondObsEnum>)command.Send_DispCondObs1).Value     = this.GetObserverECS();
            ((SerialCommandParameter_t<ECS_DispCondTypeEnum>)command.Send_DispCondType).Value     = this.GetDispTypeECS();
            ((SerialCommandParameter_t<ECS_DispCondColorSpaceEnum>)command.Send_DispCondColorSpace).Value = this.GetColorSpaceECS();
            ((SerialCommandParameter_t<Int32>)command.Send_MeasCondManuAve).Value        = this.MeasManuAveTimes;
             ((SerialCommandParameter_t<Int32>)command.Send_StanderdDeviationSCI).Value = this.StanderdDeviationSCI;
             ((SerialCommandParameter_t<Int32>)command.Send_StanderdDeviationSCE).Value = this.StanderdDeviationSCE;
            ((SerialCommandParameter_t<ECS_MeasAutoAveTimesEnum>)command.Send_MeasCondAutoAve).Value    = this.GetMeasAutoAveTimesECS();
            ((SerialCommandParameter_t<Int32>)command.Send_MeasuredLatency).Value        = this.MeasWaitTime;

            // ターゲットNo
            ((SerialCommandParameter_t<Int32>)command.Send_TargetNo).Value               = this.TargetNo;

            // コメント
            command.Send_Comment.SetFromString(this.Comment, SensorStringCharSet.CP932);

            // A new command is returned on every call, and this object keeps no reference to it.
            return command;
        }
    }
}
