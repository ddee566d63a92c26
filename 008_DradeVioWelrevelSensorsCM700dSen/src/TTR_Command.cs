/*
 * Defines the fixed parameter layout of the serial command built with the text "TTR": two outgoing
 * values and 49 incoming ones, each held in its own parameter object. The constructor puts those
 * objects into the SendParams and RecvParams lists inherited from SerialCommandBase, and callers
 * read or set them through the matching get-only properties. Each list's order comes only from the
 * order of its Add calls, not from the order of the property declarations. Every instance owns a
 * separate set of parameter objects, so one command object holds the values of one exchange.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Each of the 51 properties is a get-only auto-property, so the parameter object behind it
	/// cannot be replaced after construction.
	/// </summary>
	internal class TTR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "TTR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public TTR_Command() : base("TTR")
		{
			// The response code goes in first, at RecvParams index 0, ahead of every data value.
			RecvParams.Add(Recv_ResponseCode);
			// The two lists are filled interleaved, but each keeps its own order. SendParams ends
			// up as TargetNo (index 0), then MeasCondMode (index 1).
			SendParams.Add(Send_TargetNo);
			RecvParams.Add(Recv_KindofLimitValue);
			SendParams.Add(Send_MeasCondMode);
			// The eight tolerance integers take RecvParams indices 2 to 9. They run CMC (l, c),
			// then E1994 (l, c, h), then E2000 (l, c, h).
			RecvParams.Add(Recv_ToleranceCMCParaml);
			RecvParams.Add(Recv_ToleranceCMCParamc);
			RecvParams.Add(Recv_ToleranceE1994Paraml);
			RecvParams.Add(Recv_ToleranceE1994Paramc);
			RecvParams.Add(Recv_ToleranceE1994Paramh);
			RecvParams.Add(Recv_ToleranceE2000Paraml);
			RecvParams.Add(Recv_ToleranceE2000Paramc);
			RecvParams.Add(Recv_ToleranceE2000Paramh);
			// Color space, equation and target index follow at indices 10, 11 and 12.
			RecvParams.Add(Recv_DispCondColorSpace);
			RecvParams.Add(Recv_DispCondEquation);
			RecvParams.Add(Recv_TargetIndex);
			// The Illum1 block has nine pairs, each a use-presence enum followed by its integer
			// value. The pairs run positive/negative A, B and C, a single E, then
			// positive/negative I. That gives 18 entries at indices 13 to 30, so PosDeltaAValue
			// sits at 14 and DeltaEValue at 26.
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
			// Illum2 repeats the Illum1 pattern exactly and starts 18 places later, at index 31.
			// For example, Illum2DeltaEValue is at 26 + 18 = 44. Moving a pair in one block
			// without the other breaks this offset.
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

		/// <summary>
		/// The getter calls StringDecoder.Decode with a fixed number on every access instead of
		/// storing the result, so every read repeats the decoding call.
		/// </summary>
		public string Id {
			get {
				return StringDecoder.Decode(5948);
			}
		}

		public string Info => string.Empty;

		/// <summary>
		/// Auto-property initializers run before the constructor body. That is why the Add calls
		/// above receive these exact instances rather than null, and why callers see the same
		/// objects through the properties.
		/// </summary>
		public ResponseCommandParameter Recv_ResponseCode { get; } = new ResponseCommandParameter();

		/// <summary>
		/// This is one of the only two members placed in SendParams. All the other parameter
		/// properties are added to RecvParams.
		/// </summary>
		public IntCommandParameter Send_TargetNo { get; } = IntCommandParameter.Create();

		/// <summary>
		/// This enum comes right after the response code, at RecvParams index 1.
		/// </summary>
		public EnumCommandParameter<TTR_KindofLimitValueEnum> Recv_KindofLimitValue { get; } = EnumCommandParameter<TTR_KindofLimitValueEnum>.Create();

		public EnumCommandParameter<TTR_MeasCondModeEnum> Send_MeasCondMode { get; } = EnumCommandParameter<TTR_MeasCondModeEnum>.Create();

		/// <summary>
		/// The l and c parameters of each tolerance are separate integer objects. CMC has only
		/// these two, while E1994 and E2000 each add a third (h).
		/// </summary>
		public IntCommandParameter Recv_ToleranceCMCParaml { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceCMCParamc { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceE1994Paraml { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceE1994Paramc { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceE1994Paramh { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceE2000Paraml { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceE2000Paramc { get; } = IntCommandParameter.Create();

		public IntCommandParameter Recv_ToleranceE2000Paramh { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_DispCondColorSpaceEnum> Recv_DispCondColorSpace { get; } = EnumCommandParameter<TTR_DispCondColorSpaceEnum>.Create();

		public EnumCommandParameter<TTR_DispCondEquationEnum> Recv_DispCondEquation { get; } = EnumCommandParameter<TTR_DispCondEquationEnum>.Create();

		public EnumCommandParameter<TTR_TargetIndexEnum> Recv_TargetIndex { get; } = EnumCommandParameter<TTR_TargetIndexEnum>.Create();

		/// <summary>
		/// Each UsePresence enum comes directly before its Value integer in RecvParams, so every
		/// flag keeps the position just before the value it describes.
		/// </summary>
		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaAUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1PosDeltaAValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaAUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1NegDeltaAValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaBUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1PosDeltaBValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaBUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1NegDeltaBValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaCUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1PosDeltaCValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaCUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1NegDeltaCValue { get; } = IntCommandParameter.Create();

		/// <summary>
		/// Delta E has no positive/negative split. It is the only single pair in the block of nine.
		/// </summary>
		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1DeltaEUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1DeltaEValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1PosDeltaIUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1PosDeltaIValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum1NegDeltaIUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum1NegDeltaIValue { get; } = IntCommandParameter.Create();

		/// <summary>
		/// The Illum2 properties mirror the Illum1 ones name for name, apart from the 1/2 digit.
		/// </summary>
		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaAUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2PosDeltaAValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaAUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2NegDeltaAValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaBUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2PosDeltaBValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaBUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2NegDeltaBValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaCUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2PosDeltaCValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaCUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2NegDeltaCValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2DeltaEUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2DeltaEValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2PosDeltaIUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		public IntCommandParameter Recv_Illum2PosDeltaIValue { get; } = IntCommandParameter.Create();

		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_Illum2NegDeltaIUsePresence { get; } = EnumCommandParameter<TTR_UsePresenceEnum>.Create();

		/// <summary>
		/// This is the last RecvParams entry, at index 48, making 49 received parameters in all.
		/// </summary>
		public IntCommandParameter Recv_Illum2NegDeltaIValue { get; } = IntCommandParameter.Create();
	}
}
