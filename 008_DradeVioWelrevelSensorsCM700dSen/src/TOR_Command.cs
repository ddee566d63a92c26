/*
 * Lays out the request and reply of the "TOR" serial command as typed parameter objects handed to
 * SerialCommandBase. The constructor creates each parameter, stores it in a readonly field and
 * appends it, through its property, to either SendParams or RecvParams, so a parameter's position
 * in those lists follows the order of the Add calls. Two values go out, DefaultArea and
 * MeasCondMode. Forty-nine come back: the response code, a limit kind, eight tolerance integers,
 * three display and target enums, and then one block of eighteen entries for each of two
 * illuminants. Every property returns the same instance that sits in its list.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

	/// <summary>
	/// Contains no encoding or parsing of its own; apart from Id and Info, everything it gives the
	/// base class is the command name and the contents of SendParams and RecvParams.
	/// </summary>
	internal class TOR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "TOR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public TOR_Command() : base("TOR")
		{
			// Each field is assigned before its property is passed to Add, because the property
			// only returns the field; swapping the two lines would put null into the list. The
			// response code is added first, so it is position 0 of the entries this constructor
			// adds to RecvParams.
			responseCode = new ResponseCommandParameter();
			RecvParams.Add(Recv_ResponseCode);
			// DefaultArea is the first send entry. Send and receive registrations are interleaved
			// here, but each Add appends only to its own list, so the interleaving does not change
			// the order within either list.
			defaultArea = EnumCommandParameter<TOR_DefaultAreaEnum>.Create();
			SendParams.Add(Send_DefaultArea);
			// Receive position 1, directly after the response code.
			kindofLimitValue = EnumCommandParameter<TOR_KindofLimitValueEnum>.Create();
			RecvParams.Add(Recv_KindofLimitValue);
			// Second and last send entry, so this constructor adds exactly two send parameters:
			// DefaultArea, then MeasCondMode.
			measCondMode = EnumCommandParameter<TOR_MeasCondModeEnum>.Create();
			SendParams.Add(Send_MeasCondMode);
			// Eight tolerance integers follow at receive positions 2 to 9. CMC contributes two (l,
			// c), and E1994 and E2000 contribute three each (l, c, h).
			toleranceCMCParaml = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceCMCParaml);
			toleranceCMCParamc = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceCMCParamc);
			toleranceE1994Paraml = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceE1994Paraml);
			toleranceE1994Paramc = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceE1994Paramc);
			toleranceE1994Paramh = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceE1994Paramh);
			toleranceE2000Paraml = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceE2000Paraml);
			toleranceE2000Paramc = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceE2000Paramc);
			toleranceE2000Paramh = IntCommandParameter.Create();
			RecvParams.Add(Recv_ToleranceE2000Paramh);
			// Display colour space, display equation and target index take receive positions 10,
			// 11 and 12.
			dispCondColorSpace = EnumCommandParameter<TOR_DispCondColorSpaceEnum>.Create();
			RecvParams.Add(Recv_DispCondColorSpace);
			dispCondEquation = EnumCommandParameter<TOR_DispCondEquationEnum>.Create();
			RecvParams.Add(Recv_DispCondEquation);
			targetIndex = EnumCommandParameter<TOR_TargetIndexEnum>.Create();
			RecvParams.Add(Recv_TargetIndex);
			// First illuminant block: nine pairs, each a presence enum followed by its integer
			// value, covering positive and negative A, B and C, a single DeltaE, and positive and
			// negative I. The block adds eighteen entries at positions 13 to 30.
			illum1PosDeltaAUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1PosDeltaAUsePresence);
			illum1PosDeltaAValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1PosDeltaAValue);
			illum1NegDeltaAUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1NegDeltaAUsePresence);
			illum1NegDeltaAValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1NegDeltaAValue);
			illum1PosDeltaBUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1PosDeltaBUsePresence);
			illum1PosDeltaBValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1PosDeltaBValue);
			illum1NegDeltaBUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1NegDeltaBUsePresence);
			illum1NegDeltaBValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1NegDeltaBValue);
			illum1PosDeltaCUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1PosDeltaCUsePresence);
			illum1PosDeltaCValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1PosDeltaCValue);
			illum1NegDeltaCUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1NegDeltaCUsePresence);
			illum1NegDeltaCValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1NegDeltaCValue);
			// DeltaE is the only quantity without separate positive and negative entries, which is
			// why each block has nine pairs rather than ten.
			illum1DeltaEUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1DeltaEUsePresence);
			illum1DeltaEValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1DeltaEValue);
			illum1PosDeltaIUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1PosDeltaIUsePresence);
			illum1PosDeltaIValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1PosDeltaIValue);
			illum1NegDeltaIUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum1NegDeltaIUsePresence);
			illum1NegDeltaIValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum1NegDeltaIValue);
			// The second illuminant block repeats the first block's sequence exactly and occupies
			// positions 31 to 48.
			illum2PosDeltaAUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2PosDeltaAUsePresence);
			illum2PosDeltaAValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2PosDeltaAValue);
			illum2NegDeltaAUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2NegDeltaAUsePresence);
			illum2NegDeltaAValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2NegDeltaAValue);
			illum2PosDeltaBUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2PosDeltaBUsePresence);
			illum2PosDeltaBValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2PosDeltaBValue);
			illum2NegDeltaBUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2NegDeltaBUsePresence);
			illum2NegDeltaBValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2NegDeltaBValue);
			illum2PosDeltaCUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2PosDeltaCUsePresence);
			illum2PosDeltaCValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2PosDeltaCValue);
			illum2NegDeltaCUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2NegDeltaCUsePresence);
			illum2NegDeltaCValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2NegDeltaCValue);
			illum2DeltaEUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2DeltaEUsePresence);
			illum2DeltaEValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2DeltaEValue);
			illum2PosDeltaIUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2PosDeltaIUsePresence);
			illum2PosDeltaIValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2PosDeltaIValue);
			illum2NegDeltaIUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create();
			RecvParams.Add(Recv_Illum2NegDeltaIUsePresence);
			// Last receive entry, at position 48, bringing this constructor's receive parameters
			// to 49 in total.
			illum2NegDeltaIValue = IntCommandParameter.Create();
			RecvParams.Add(Recv_Illum2NegDeltaIValue);
		}

		/// <summary>
		/// Fields are readonly and set only in the constructor, so each property returns one fixed
		/// instance for the object's lifetime, and the list entries and properties always refer to
		/// the same objects.
		/// </summary>
		private readonly ResponseCommandParameter responseCode;

		/// <summary>
		/// Send-side field, exposed as Send_DefaultArea and registered in SendParams only.
		/// </summary>
		private readonly EnumCommandParameter<TOR_DefaultAreaEnum> defaultArea;

		private readonly EnumCommandParameter<TOR_KindofLimitValueEnum> kindofLimitValue;

		/// <summary>
		/// The other send-side field, likewise registered in SendParams only.
		/// </summary>
		private readonly EnumCommandParameter<TOR_MeasCondModeEnum> measCondMode;

		/// <summary>
		/// The tolerance fields keep the same l, c, h suffix order as their receive registrations.
		/// </summary>
		private readonly IntCommandParameter toleranceCMCParaml;

		private readonly IntCommandParameter toleranceCMCParamc;

		private readonly IntCommandParameter toleranceE1994Paraml;

		private readonly IntCommandParameter toleranceE1994Paramc;

		private readonly IntCommandParameter toleranceE1994Paramh;

		private readonly IntCommandParameter toleranceE2000Paraml;

		private readonly IntCommandParameter toleranceE2000Paramc;

		private readonly IntCommandParameter toleranceE2000Paramh;

		private readonly EnumCommandParameter<TOR_DispCondColorSpaceEnum> dispCondColorSpace;

		private readonly EnumCommandParameter<TOR_DispCondEquationEnum> dispCondEquation;

		private readonly EnumCommandParameter<TOR_TargetIndexEnum> targetIndex;

		/// <summary>
		/// Presence and value fields alternate per quantity, in the same way they are registered.
		/// </summary>
		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1PosDeltaAUsePresence;

		private readonly IntCommandParameter illum1PosDeltaAValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1NegDeltaAUsePresence;

		private readonly IntCommandParameter illum1NegDeltaAValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1PosDeltaBUsePresence;

		private readonly IntCommandParameter illum1PosDeltaBValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1NegDeltaBUsePresence;

		private readonly IntCommandParameter illum1NegDeltaBValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1PosDeltaCUsePresence;

		private readonly IntCommandParameter illum1PosDeltaCValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1NegDeltaCUsePresence;

		private readonly IntCommandParameter illum1NegDeltaCValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1DeltaEUsePresence;

		private readonly IntCommandParameter illum1DeltaEValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1PosDeltaIUsePresence;

		private readonly IntCommandParameter illum1PosDeltaIValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum1NegDeltaIUsePresence;

		private readonly IntCommandParameter illum1NegDeltaIValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2PosDeltaAUsePresence;

		private readonly IntCommandParameter illum2PosDeltaAValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2NegDeltaAUsePresence;

		private readonly IntCommandParameter illum2NegDeltaAValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2PosDeltaBUsePresence;

		private readonly IntCommandParameter illum2PosDeltaBValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2NegDeltaBUsePresence;

		private readonly IntCommandParameter illum2NegDeltaBValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2PosDeltaCUsePresence;

		private readonly IntCommandParameter illum2PosDeltaCValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2NegDeltaCUsePresence;

		private readonly IntCommandParameter illum2NegDeltaCValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2DeltaEUsePresence;

		private readonly IntCommandParameter illum2DeltaEValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2PosDeltaIUsePresence;

		private readonly IntCommandParameter illum2PosDeltaIValue;

		private readonly EnumCommandParameter<TOR_UsePresenceEnum> illum2NegDeltaIUsePresence;

		private readonly IntCommandParameter illum2NegDeltaIValue;

		/// <summary>
		/// Id is looked up on every read by calling EncryptedStrings.Get with a fixed index.
		/// Nothing is cached in this class, and the result does not depend on any parameter state.
		/// </summary>
		public string Id
		{
			get
			{
				return EncryptedStrings.Get(6224);
			}
		}

		/// <summary>
		/// Info returns an empty string and carries no command-specific text.
		/// </summary>
		public string Info
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Yields the object stored at the head of this constructor's receive entries, so any value
		/// set through that list entry is visible here, because both refer to one instance.
		/// </summary>
		public ResponseCommandParameter Recv_ResponseCode
		{
			get
			{
				return this.responseCode;
			}
		}

		/// <summary>
		/// Setting a value on this object changes the entry held in SendParams, since the property
		/// hands out the stored instance rather than a copy.
		/// </summary>
		public EnumCommandParameter<TOR_DefaultAreaEnum> Send_DefaultArea
		{
			get
			{
				return this.defaultArea;
			}
		}

		/// <summary>
		/// Registered only in RecvParams, so assigning a value to it here does not add it to the
		/// outgoing parameters.
		/// </summary>
		public EnumCommandParameter<TOR_KindofLimitValueEnum> Recv_KindofLimitValue
		{
			get
			{
				return this.kindofLimitValue;
			}
		}

		/// <summary>
		/// Second outgoing value; like Send_DefaultArea, it is never added to RecvParams.
		/// </summary>
		public EnumCommandParameter<TOR_MeasCondModeEnum> Send_MeasCondMode
		{
			get
			{
				return this.measCondMode;
			}
		}

		/// <summary>
		/// First of the eight tolerance getters. The getter order matches the registration order,
		/// so the getters can be read top to bottom in reply order.
		/// </summary>
		public IntCommandParameter Recv_ToleranceCMCParaml
		{
			get
			{
				return this.toleranceCMCParaml;
			}
		}

		public IntCommandParameter Recv_ToleranceCMCParamc
		{
			get
			{
				return this.toleranceCMCParamc;
			}
		}

		public IntCommandParameter Recv_ToleranceE1994Paraml
		{
			get
			{
				return this.toleranceE1994Paraml;
			}
		}

		public IntCommandParameter Recv_ToleranceE1994Paramc
		{
			get
			{
				return this.toleranceE1994Paramc;
			}
		}

		public IntCommandParameter Recv_ToleranceE1994Paramh
		{
			get
			{
				return this.toleranceE1994Paramh;
			}
		}

		public IntCommandParameter Recv_ToleranceE2000Paraml
		{
			get
			{
				return this.toleranceE2000Paraml;
			}
		}

		public IntCommandParameter Recv_ToleranceE2000Paramc
		{
			get
			{
				return this.toleranceE2000Paramc;
			}
		}

		public IntCommandParameter Recv_ToleranceE2000Paramh
		{
			get
			{
				return this.toleranceE2000Paramh;
			}
		}

		public EnumCommandParameter<TOR_DispCondColorSpaceEnum> Recv_DispCondColorSpace
		{
			get
			{
				return this.dispCondColorSpace;
			}
		}

		public EnumCommandParameter<TOR_DispCondEquationEnum> Recv_DispCondEquation
		{
			get
			{
				return this.dispCondEquation;
			}
		}

		public EnumCommandParameter<TOR_TargetIndexEnum> Recv_TargetIndex
		{
			get
			{
				return this.targetIndex;
			}
		}

		/// <summary>
		/// Every Illum*UsePresence property has the type
		/// EnumCommandParameter&lt;TOR_UsePresenceEnum&gt;, so all eighteen flags across both
		/// blocks are typed alike. Each flag is paired with the Value property that follows it.
		/// </summary>
		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1PosDeltaAUsePresence
		{
			get
			{
				return this.illum1PosDeltaAUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1PosDeltaAValue
		{
			get
			{
				return this.illum1PosDeltaAValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1NegDeltaAUsePresence
		{
			get
			{
				return this.illum1NegDeltaAUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1NegDeltaAValue
		{
			get
			{
				return this.illum1NegDeltaAValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1PosDeltaBUsePresence
		{
			get
			{
				return this.illum1PosDeltaBUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1PosDeltaBValue
		{
			get
			{
				return this.illum1PosDeltaBValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1NegDeltaBUsePresence
		{
			get
			{
				return this.illum1NegDeltaBUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1NegDeltaBValue
		{
			get
			{
				return this.illum1NegDeltaBValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1PosDeltaCUsePresence
		{
			get
			{
				return this.illum1PosDeltaCUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1PosDeltaCValue
		{
			get
			{
				return this.illum1PosDeltaCValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1NegDeltaCUsePresence
		{
			get
			{
				return this.illum1NegDeltaCUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1NegDeltaCValue
		{
			get
			{
				return this.illum1NegDeltaCValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1DeltaEUsePresence
		{
			get
			{
				return this.illum1DeltaEUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1DeltaEValue
		{
			get
			{
				return this.illum1DeltaEValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1PosDeltaIUsePresence
		{
			get
			{
				return this.illum1PosDeltaIUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1PosDeltaIValue
		{
			get
			{
				return this.illum1PosDeltaIValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum1NegDeltaIUsePresence
		{
			get
			{
				return this.illum1NegDeltaIUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum1NegDeltaIValue
		{
			get
			{
				return this.illum1NegDeltaIValue;
			}
		}

		/// <summary>
		/// Start of the second illuminant's properties, mirroring the sequence from
		/// Recv_Illum1PosDeltaAUsePresence onward.
		/// </summary>
		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2PosDeltaAUsePresence
		{
			get
			{
				return this.illum2PosDeltaAUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2PosDeltaAValue
		{
			get
			{
				return this.illum2PosDeltaAValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2NegDeltaAUsePresence
		{
			get
			{
				return this.illum2NegDeltaAUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2NegDeltaAValue
		{
			get
			{
				return this.illum2NegDeltaAValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2PosDeltaBUsePresence
		{
			get
			{
				return this.illum2PosDeltaBUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2PosDeltaBValue
		{
			get
			{
				return this.illum2PosDeltaBValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2NegDeltaBUsePresence
		{
			get
			{
				return this.illum2NegDeltaBUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2NegDeltaBValue
		{
			get
			{
				return this.illum2NegDeltaBValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2PosDeltaCUsePresence
		{
			get
			{
				return this.illum2PosDeltaCUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2PosDeltaCValue
		{
			get
			{
				return this.illum2PosDeltaCValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2NegDeltaCUsePresence
		{
			get
			{
				return this.illum2NegDeltaCUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2NegDeltaCValue
		{
			get
			{
				return this.illum2NegDeltaCValue;
			}
		}

		/// <summary>
		/// The DeltaE pair of the second block sits in the same slot as in the first block, after
		/// the C pairs.
		/// </summary>
		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2DeltaEUsePresence
		{
			get
			{
				return this.illum2DeltaEUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2DeltaEValue
		{
			get
			{
				return this.illum2DeltaEValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2PosDeltaIUsePresence
		{
			get
			{
				return this.illum2PosDeltaIUsePresence;
			}
		}

		public IntCommandParameter Recv_Illum2PosDeltaIValue
		{
			get
			{
				return this.illum2PosDeltaIValue;
			}
		}

		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_Illum2NegDeltaIUsePresence
		{
			get
			{
				return this.illum2NegDeltaIUsePresence;
			}
		}

		/// <summary>
		/// Final getter; its object is the last entry this constructor adds to RecvParams.
		/// </summary>
		public IntCommandParameter Recv_Illum2NegDeltaIValue
		{
			get
			{
				return this.illum2NegDeltaIValue;
			}
		}
	}
}
