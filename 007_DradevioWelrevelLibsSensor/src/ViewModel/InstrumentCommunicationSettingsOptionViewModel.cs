/*
 * Defines the serial-port choices (baud rate, data bits, parity, stop bits, handshake) as enums
 * nested in InstrumentCommunicationSettingsOptionViewModel, each with NotSelected at 0. DispString
 * extension methods give the text shown for each value. CreateComboBoxItemList ties them together:
 * for each value it checks the element type, calls the matching DispString, and passes value and
 * text to a new WelrevelComboBoxItem. Any other type, such as the string port names used by the
 * COM port view model, is shown through ToString. NotSelected and any value outside the named
 * members display as an empty string.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
	/// <summary>
	/// ボーレートの拡張クラス
	/// </summary>
	public static class BaudrateExtensions
	{
		/// <summary>
		/// ボーレート（操作する人間が見る文字列）
		/// </summary>
		/// <param name="baudrate">ボーレート</param>
		/// <returns>ボーレート</returns>
		public static string DispString(this InstrumentCommunicationSettingsOptionViewModel.Baudrate baudrate)
		{
			string displayString = string.Empty;

			// Each named rate maps to its own number as text, e.g. Baud115200 gives "115200";
			// NotSelected gives an empty string so an unselected entry shows blank.
			switch (baudrate)
			{
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected:
					displayString = string.Empty;
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud1200:
					displayString = "1200";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud2400:
					displayString = "2400";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud4800:
					displayString = "4800";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600:
					displayString = "9600";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud19200:
					displayString = "19200";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud38400:
					displayString = "38400";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud57600:
					displayString = "57600";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud115200:
					displayString = "115200";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud230400:
					displayString = "230400";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud460800:
					displayString = "460800";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud921600:
					displayString = "921600";
					break;
				// Reached by integers cast to Baudrate that name no member, such as (Baudrate)300,
				// which also display blank.
				default:
					displayString = string.Empty;
					break;
			}

			return displayString;
		}
	}

	/// <summary>
	/// データビットの拡張クラス
	/// </summary>
	public static class DataBitsExtensions
	{
		/// <summary>
		/// データビット（操作する人間が見る文字列）
		/// </summary>
		/// <param name="dataBits">データビット</param>
		/// <returns>データビット</returns>
		public static string DispString(this InstrumentCommunicationSettingsOptionViewModel.DataBits dataBits)
		{
			string displayString = string.Empty;

			// Member values equal the bit count, so (int)Seven is 7 and the text matches the
			// number.
			switch (dataBits)
			{
				case InstrumentCommunicationSettingsOptionViewModel.DataBits.NotSelected:
					displayString = string.Empty;
					break;
				case InstrumentCommunicationSettingsOptionViewModel.DataBits.Seven:
					displayString = "7";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.DataBits.Eight:
					displayString = "8";
					break;
				// Any other number, e.g. (DataBits)6, shows as empty text.
				default:
					displayString = string.Empty;
					break;
			}

			return displayString;
		}
	}

	/// <summary>
	/// パリティの拡張クラス
	/// </summary>
	public static class ParityExtensions
	{
		/// <summary>
		/// パリティ（操作する人間が見る文字列）
		/// </summary>
		/// <param name="parity">パリティ</param>
		/// <returns>パリティ</returns>
		public static string DispString(this InstrumentCommunicationSettingsOptionViewModel.Parity parity)
		{
			string displayString = string.Empty;

			// Parity members are numbered 1 to 5 in declaration order after NotSelected, so the
			// switch works on members, not on any serial-port numbering. The texts are "None" and
			// lowercase names for the rest.
			switch (parity)
			{
				case InstrumentCommunicationSettingsOptionViewModel.Parity.NotSelected:
					displayString = string.Empty;
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Parity.None:
					displayString = "None";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Parity.Odd:
					displayString = "odd";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Parity.Even:
					displayString = "even";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Parity.Mark:
					displayString = "mark";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Parity.Space:
					displayString = "space";
					break;
				default:
					displayString = string.Empty;
					break;
			}

			return displayString;
		}
	}

	/// <summary>
	/// ストップビットの拡張クラス
	/// </summary>
	public static class StopBitsExtensions
	{
		/// <summary>
		/// ストップビット（操作する人間が見る文字列）
		/// </summary>
		/// <param name="stopBits">ストップビット</param>
		/// <returns>ストップビット</returns>
		public static string DispString(this InstrumentCommunicationSettingsOptionViewModel.StopBits stopBits)
		{
			string displayString = string.Empty;

			// StopBits values run 0 to 4, so One is 2 and Two is 4; the shown text comes from the
			// member, not its number, e.g. OnePointFive shows "1.5".
			switch (stopBits)
			{
				case InstrumentCommunicationSettingsOptionViewModel.StopBits.NotSelected:
					displayString = string.Empty;
					break;
				case InstrumentCommunicationSettingsOptionViewModel.StopBits.None:
					displayString = "None";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.StopBits.One:
					displayString = "1";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.StopBits.OnePointFive:
					displayString = "1.5";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.StopBits.Two:
					displayString = "2";
					break;
				default:
					displayString = string.Empty;
					break;
			}

			return displayString;
		}
	}

	/// <summary>
	/// ハンドシェークの拡張クラス
	/// </summary>
	public static class HandshakeExtensions
	{
		/// <summary>
		/// ハンドシェーク（操作する人間が見る文字列）
		/// </summary>
		/// <param name="handshake">ハンドシェーク</param>
		/// <returns>ハンドシェーク</returns>
		public static string DispString(this InstrumentCommunicationSettingsOptionViewModel.Handshake handshake)
		{
			string displayString = string.Empty;

			// Handshake texts repeat the member names, while NotSelected and unnamed values are
			// shown blank.
			switch (handshake)
			{
				case InstrumentCommunicationSettingsOptionViewModel.Handshake.NotSelected:
					displayString = string.Empty;
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Handshake.None:
					displayString = "None";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Handshake.XOnXOff:
					displayString = "XOnXOff";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Handshake.RequestToSend:
					displayString = "RequestToSend";
					break;
				case InstrumentCommunicationSettingsOptionViewModel.Handshake.RequestToSendXOnXOff:
					displayString = "RequestToSendXOnXOff";
					break;
				default:
					displayString = string.Empty;
					break;
			}

			return displayString;
		}
	}

	/// <summary>
	/// CS050用の通信オプション用のViewModelです。
	/// </summary>
	public class InstrumentCommunicationSettingsOptionViewModel
	{
		/// <summary>
		/// ボーレート
		/// </summary>
		public enum Baudrate
		{
			/// <summary>
			/// 未選択
			/// </summary>
			NotSelected = default(int),
			/// <summary>
			/// 1200
			/// </summary>
			Baud1200 = 1200,
			/// <summary>
			/// 2400
			/// </summary>
			Baud2400 = 2400,
			/// <summary>
			/// 4800
			/// </summary>
			Baud4800 = 4800,
			/// <summary>
			/// 9600
			/// </summary>
			Baud9600 = 9600,
			/// <summary>
			/// 19200
			/// </summary>
			Baud19200 = 19200,
			/// <summary>
			/// 38400
			/// </summary>
			Baud38400 = 38400,
			/// <summary>
			/// 57600
			/// </summary>
			Baud57600 = 57600,
			/// <summary>
			/// 115200
			/// </summary>
			Baud115200 = 115200,
			/// <summary>
			/// 230400
			/// </summary>
			Baud230400 = 230400,
			/// <summary>
			/// 460800
			/// </summary>
			Baud460800 = 460800,
			/// <summary>
			/// 921600
			/// </summary>
			Baud921600 = 921600,
		}

		/// <summary>
		/// データビット
		/// </summary>
		public enum DataBits
		{
			/// <summary>
			/// 未選択
			/// </summary>
			NotSelected = default(int),
			/// <summary>
			/// 7
			/// </summary>
			Seven = 7,
			/// <summary>
			/// 8
			/// </summary>
			Eight = 8,
		}

		/// <summary>
		/// パリティ
		/// </summary>
		public enum Parity
		{
			/// <summary>
			/// 未選択
			/// </summary>
			NotSelected = default(int),
			/// <summary>
			/// None
			/// </summary>
			None,
			/// <summary>
			/// Odd
			/// </summary>
			Odd,
			/// <summary>
			/// Even
			/// </summary>
			Even,
			/// <summary>
			/// Mark
			/// </summary>
			Mark,
			/// <summary>
			/// Space
			/// </summary>
			Space,
		}

		/// <summary>
		/// ストップビット
		/// </summary>
		public enum StopBits
		{
			/// <summary>
			/// 未選択
			/// </summary>
			NotSelected = default(int),
			/// <summary>
			/// None
			/// </summary>
			None,
			/// <summary>
			/// One
			/// </summary>
			One,
			/// <summary>
			/// OnePointFive
			/// </summary>
			OnePointFive,
			/// <summary>
			/// Two
			/// </summary>
			Two,
		}

		/// <summary>
		/// ハンドシェーク
		/// </summary>
		public enum Handshake
		{
			/// <summary>
			/// 未選択
			/// </summary>
			NotSelected = default(int),
			/// <summary>
			/// None
			/// </summary>
			None,
			/// <summary>
			/// XOnXOff
			/// </summary>
			XOnXOff,
			/// <summary>
			/// RequestToSend
			/// </summary>
			RequestToSend,
			/// <summary>
			/// RequestToSendXOnXOff
			/// RequestToSendかつXOnXOffの両方を使用します。
			/// </summary>
			RequestToSendXOnXOff,
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InstrumentCommunicationSettingsOptionViewModel()
		{
		}

		/// <summary>
		/// コンボボックスアイテムリストを作成します。
		/// </summary>
		/// <typeparam name="T">タイプ</typeparam>
		/// <param name="collection">コンボボックスアイテムリスト</param>
		/// <returns>コンボボックスアイテムリスト</returns>
		public IEnumerable<WelrevelComboBoxItem<T>> CreateComboBoxItemList<T>(IEnumerable<T> collection)
		{
			// Written as an iterator: nothing runs until the result is enumerated, and each
			// enumeration walks collection again and builds new items.
			foreach (var item in collection)
			{
				// コンボボックスの表示文字列を取得する
				string str = string.Empty;
				// Boxing the generic item lets it be unboxed to an enum below. A direct cast from
				// T to an enum does not compile, and the unboxing succeeds because the typeof
				// check has already matched T.
				object x = item;
				// Only an exact type match picks a DispString. A nullable enum such as Baudrate?
				// falls through to ToString, which gives the member name, e.g. "Baud9600" rather
				// than "9600".
				if (typeof(T) == typeof(Baudrate))
				{
					str = ((Baudrate)x).DispString();
				}
				else if (typeof(T) == typeof(DataBits))
				{
					str = ((DataBits)x).DispString();
				}
				else if (typeof(T) == typeof(Parity))
				{
					str = ((Parity)x).DispString();
				}
				else if (typeof(T) == typeof(StopBits))
				{
					str = ((StopBits)x).DispString();
				}
				else if (typeof(T) == typeof(Handshake))
				{
					str = ((Handshake)x).DispString();
				}
				else
				{
					// For strings this is the string itself, so a port name such as COM3 displays
					// unchanged and the blank entry displays as empty text.
					str = item.ToString();
				}

				// Passes the value and its text to a new combo item, one per element, in the order
				// of collection; e.g. Baud9600 is paired with "9600".
				yield return new WelrevelComboBoxItem<T>(item, str);
			}
		}
	}
}
