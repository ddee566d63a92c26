using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Serial command that sends a target number and measurement mode and reads back that target's
	/// tolerance settings; each Send_/Recv_ prefix marks whether a parameter goes out or comes
	/// back.
	/// </summary>
	internal class TTR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "TTR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public TTR_Command() : base("TTR")
		{
			RecvParams.Add(Recv_ResponseCode);
			SendParams.Add(Send_TargetNo);
			RecvParams.Add(Recv_KindofLimitValue);
			SendParams.Add(Send_MeasCondMode);
			RecvParams.Add(Recv_ToleranceCMCParaml);
			RecvParams.Add(Recv_ToleranceCMCParamc);
			RecvParams.Add(Recv_ToleranceE1994Paraml);
			RecvParams.Add(Recv_ToleranceE1994Paramc);
			RecvParams.Add(Recv_ToleranceE1994Paramh);
			RecvParams.Add(Recv_ToleranceE2000Paraml);
			RecvParams.Add(Recv_ToleranceE2000Paramc);
			RecvParams.Add(Recv_ToleranceE2000Paramh);
			RecvParams.Add(Recv_DispCondColorSpace);
			RecvParams.Add(Recv_DispCondEquation);
			RecvParams.Add(Recv_TargetIndex);
			RecvParams.Add(Recv_Illum1PosDeltaAUsePresence);
			RecvParams.Add(Recv_Illum1PosDeltaAValue);
			RecvParams.Add(Recv_Illum1NegDeltaAUsePresence);
			RecvParams.Add(Recv_Illum1NegDeltaAValue);
			RecvParams.Add(Recv_Illum1PosDeltaBUsePresence);
			RecvParams.Add(Recv_Illum1PosDeltaBValue);
			RecvParams.Add(Recv_Illum1NegDeltaBUsePresence);
			RecvParams.Add(Recv_Illum1NegDeltaBValue);
			RecvParams.Add(Recv_Illum1PosDeltaCUsePresence);
			RecvParams.Add(Recv_Illum1PosDeltaCValue);
			RecvParams.Add(Recv_Illum1NegDeltaCUsePresence);
			RecvParams.Add(Recv_Illum1NegDeltaCValue);
			RecvParams.Add(Recv_Illum1DeltaEUsePresence);
			RecvParams.Add(Recv_Illum1DeltaEValue);
			RecvParams.Add(Recv_Illum1PosDeltaIUsePresence);
			RecvParams.Add(Recv_Illum1PosDeltaIValue);
			RecvParams.Add(Recv_Illum1NegDeltaIUsePresence);
			RecvParams.Add(Recv_Illum1NegDeltaIValue);
			RecvParams.Add(Recv_Illum2PosDeltaAUsePresence);
			RecvParams.Add(Recv_Illum2PosDeltaAValue);
			RecvParams.Add(Recv_Illum2NegDeltaAUsePresence);
			RecvParams.Add(Recv_Illum2NegDeltaAValue);
			RecvParams.Add(Recv_Illum2PosDeltaBUsePresence);
			RecvParams.Add(Recv_Illum2PosDeltaBValue);
			RecvParams.Add(Recv_Illum2NegDeltaBUsePresence);
			RecvParams.Add(Recv_Illum2NegDeltaBValue);
			RecvParams.Add(Recv_Illum2PosDeltaCUsePresence);
			RecvParams.Add(Recv_Illum2PosDeltaCValue);
			RecvParams.Add(Recv_Illum2NegDeltaCUsePresence);
			RecvParams.Add(Recv_Illum2NegDeltaCValue);
			RecvParams.Add(Recv_Illum2DeltaEUsePresence);
			RecvParams.Add(Recv_Illum2DeltaEValue);
			RecvParams.Add(Recv_Illum2PosDeltaIUsePresence);
			RecvParams.Add(Recv_Illum2PosDeltaIValue);
			RecvParams.Add(Recv_Illum2NegDeltaIUsePresence);
			RecvParams.Add(Recv_Illum2NegDeltaIValue);
		}

		public string Id {
			get {
				// The identifier is resolved at run time through StringDecoder rather than held as
				// a literal, so searching the source for the command text will not find it.
				return StringDecoder.Decode(5948);
			}
		}

		/// <summary>
		/// No extra description text is provided for this command.
		/// </summary>
		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode { get; }

		public IntCommandParameter Send_TargetNo { get; }

		public EnumCommandParameter<TTR_KindofLimitValueEnum> Recv_KindofLimitValue { get; }

		public EnumCommandParameter<TTR_MeasCondModeEnum> Send_MeasCondMode { get; }

		/// <summary>
		/// The CMC, ΔE1994 and ΔE2000 formula parameters arrive as integers, not floating-point
		/// values.
		/// </summary>
		public IntCommandParameter Recv_ToleranceCMCParaml { get; }

		public IntCommandParameter Recv_ToleranceCMCParamc { get; }

		public IntCommandParameter Recv_ToleranceE1994Paraml { get; }

		public IntCommandParameter Recv_ToleranceE1994Paramc { get; }

		public IntCommandParameter Recv_ToleranceE1994Paramh { get; }

		public IntCommandParameter Recv_ToleranceE2000Paraml { get; }

		public IntCommandParameter Recv_ToleranceE2000Paramc { get; }

		public IntCommandParameter Recv_ToleranceE2000Paramh { get; }

		public EnumCommandParameter<TTR_DispCondColorSpaceEnum> Recv_DispCondColorSpace { get; }

		public EnumCommandParameter<TTR_DispCondEquationEnum> Recv_DispCondEquation { get; }

		public EnumCommandParameter<TTR_TargetIndexEnum> Recv_TargetIndex { get; }

		/// <summary>
		/// Each limit below comes as a pair: a use-presence flag followed by its value, so the
		/// value is meaningful only when its flag is on.
		/// </summary>
		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaAUsePresence { get; }

		public IntCommandParameter Recv_Illum1PosDeltaAValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaAUsePresence { get; }

		public IntCommandParameter Recv_Illum1NegDeltaAValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaBUsePresence { get; }

		public IntCommandParameter Recv_Illum1PosDeltaBValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaBUsePresence { get; }

		public IntCommandParameter Recv_Illum1NegDeltaBValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaCUsePresence { get; }

		public IntCommandParameter Recv_Illum1PosDeltaCValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaCUsePresence { get; }

		public IntCommandParameter Recv_Illum1NegDeltaCValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1DeltaEUsePresence { get; }

		public IntCommandParameter Recv_Illum1DeltaEValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaIUsePresence { get; }

		public IntCommandParameter Recv_Illum1PosDeltaIValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaIUsePresence { get; }

		public IntCommandParameter Recv_Illum1NegDeltaIValue { get; }

		/// <summary>
		/// Illuminant 2 repeats the illuminant 1 block in the same order of positive and negative
		/// ΔA, ΔB, ΔC, then ΔE, then positive and negative ΔI; keep both blocks aligned when adding
		/// fields.
		/// </summary>
		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaAUsePresence { get; }

		public IntCommandParameter Recv_Illum2PosDeltaAValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaAUsePresence { get; }

		public IntCommandParameter Recv_Illum2NegDeltaAValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaBUsePresence { get; }

		public IntCommandParameter Recv_Illum2PosDeltaBValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaBUsePresence { get; }

		public IntCommandParameter Recv_Illum2NegDeltaBValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaCUsePresence { get; }

		public IntCommandParameter Recv_Illum2PosDeltaCValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaCUsePresence { get; }

		public IntCommandParameter Recv_Illum2NegDeltaCValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2DeltaEUsePresence { get; }

		public IntCommandParameter Recv_Illum2DeltaEValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaIUsePresence { get; }

		public IntCommandParameter Recv_Illum2PosDeltaIValue { get; }

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaIUsePresence { get; }

		public IntCommandParameter Recv_Illum2NegDeltaIValue { get; }
	}
}
