/*
 * Describes a signal-color list item with the same members as SignalColorListItemDTO_V1 plus a
 * DispstrSerialPrint string, serialized under the same JSON object name "SignalColorListItem",
 * with Version returning 2. The full constructor sets Id, lets SetDisp derive three display
 * strings from it, then assigns the rest from arguments, which replaces two of the derived
 * strings. The parameterless constructor passes Id 8910, EachBank, false and null for every
 * reference and string.
 */
using System;
using Newtonsoft.Json;

using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
	/// <summary>モジュールリストの項目の1つを表すDTOクラスを表します。</summary>
	[JsonObject("SignalColorListItem")]
	public class SignalColorListItemDTO_V2 : ISignalColorListItemDTO
	{
		private int _Id;
		private ListItemScope _Scope;
		private bool _IsJudgeable;
		private string _Dispstr;
		private string _DispstrSelected;
		/// <summary>
		/// Filled first by SetDisp and then by the constructor's dispstrSerialPrint argument.
		/// </summary>
		private string _DispstrSerialPrint;


		private IObservationConditionItemDTO _ObservationConditionItem;
		private ISignalColorParameterCollectionDTO _SignalColorParameterCollection;
		#region ISignalColorListItemDTO プロパティ実装部

		/// <summary>アイテムのIDを取得または設定します。</summary>
		[JsonProperty("Id")]
		public int Id
		{
			get { return this._Id; }
			set { this._Id = value; }
		}
	
		/// <summary> Dispstr, DispstrSelected を設定するスコープを取得または設定（初期値：EachBank）</summary>
		[JsonProperty("Scope")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
		public ListItemScope Scope
		{	get { return this._Scope; }
			set { this._Scope = value; }
		}

		/// <summary> 判定に利用する内容になっているか取得または設定（初期値：false）</summary>
		[JsonProperty("IsJudgeable")]
		public bool IsJudgeable
		{	get { return this._IsJudgeable; }
			set { this._IsJudgeable = value; }
		}

		/// <summary>表示文字列を取得または設定します。</summary>
		[JsonProperty("Dispstr")]
		public string Dispstr
		{
			get { return this._Dispstr; }
			set { this._Dispstr = value; }
		}

		/// <summary>入力済みの場合の表示文字列を取得または設定します。</summary>
		[JsonProperty("DispstrSelected")]
		public string DispstrSelected
		{
			get { return this._DispstrSelected; }
			set { this._DispstrSelected = value; }
		}

		/// <summary>シリアル印刷用の表示文字列を取得または設定します。</summary>
		[JsonProperty("DispstrSerialPrint")]
		public string DispstrSerialPrint
		{
			get { return this._DispstrSerialPrint; }
			set { this._DispstrSerialPrint = value; }
		}

		/// <summary>使用する取得レコードを取得または設定します。</summary>
		[JsonProperty("ObservationConditionItem")]
		public IObservationConditionItemDTO ObservationConditionItem
		{
			get { return this._ObservationConditionItem; }
			set { this._ObservationConditionItem = value; }
		}

		/// <summary>各アイテムの式等を取得または設定します。</summary>
		[JsonProperty("SignalColorParameterCollection")]
		public ISignalColorParameterCollectionDTO SignalColorParameterCollection
		{	get { return this._SignalColorParameterCollection; }
			set { this._SignalColorParameterCollection = value; }
		}


		#endregion ISignalColorListItemDTO プロパティ実装部

		/// <summary>各プロパティを既定値で初期化し、新しいインスタンスを生成します。</summary>
		public SignalColorListItemDTO_V2() : this(8910, ListItemScope.EachBank, false, null, null, null, null) { }

		/// <summary>各プロパティを指定の値で初期化し、新しいインスタンスを生成します。</summary>
		/// <param name="id">アイテムのIDを指定します。</param>
		/// <param name="isJudgeable">判定に利用するかを指定します。</param>
		public SignalColorListItemDTO_V2(int id, ListItemScope scope, bool isJudgeable, IObservationConditionItemDTO observationConditionItem, ISignalColorParameterCollectionDTO signalColorParameters, string dispForSelected, string dispstrSerialPrint)
		{
			// Must come before SetDisp, which branches on Id; assigning Id later does not rerun
			// SetDisp.
			this.Id = id;
			this.SetDisp();
			this.Scope = scope;
			this.IsJudgeable = isJudgeable;
			// This and the next line replace the DispstrSelected and DispstrSerialPrint values
			// that SetDisp chose, so after construction only Dispstr still holds a SetDisp value;
			// both are null when the parameterless constructor is used.
			this.DispstrSelected = dispForSelected;
			this.DispstrSerialPrint = dispstrSerialPrint;
			this.ObservationConditionItem = observationConditionItem;
			this.SignalColorParameterCollection = signalColorParameters;
		}

		/// <summary>
		/// Chooses three strings from Id: a short label, the label followed by " 済", and
		/// "SERIAL_PRINT_" followed by the Id digits. For example Id 8916 yields "RGB", "RGB 済" and
		/// "SERIAL_PRINT_8916". Ids outside 8910–8919 match no branch and leave all three
		/// unchanged.
		/// </summary>
		private void SetDisp()
		{
			if (this.Id == 8910)
			{
				this.Dispstr = "sR";
				this.DispstrSelected = "sR 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8910";
			}
			else if (this.Id == 8911)
			{
				this.Dispstr = "sG";
				this.DispstrSelected = "sG 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8911";
			}
			else if (this.Id == 8912)
			{
				this.Dispstr = "sB";
				this.DispstrSelected = "sB 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8912";
			}
			else if (this.Id == 8913)
			{
				this.Dispstr = "sC";
				this.DispstrSelected = "sC 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8913";
			}
			else if (this.Id == 8914)
			{
				this.Dispstr = "sY";
				this.DispstrSelected = "sY 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8914";
			}
			else if (this.Id == 8915)
			{
				this.Dispstr = "sM";
				this.DispstrSelected = "sM 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8915";
			}
			else if (this.Id == 8916)
			{
				this.Dispstr = "RGB";
				this.DispstrSelected = "RGB 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8916";
			}
			else if (this.Id == 8917)
			{
				this.Dispstr = "CMY";
				this.DispstrSelected = "CMY 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8917";
			}
			else if (this.Id == 8918)
			{
				this.Dispstr = "UID";
				this.DispstrSelected = "UID 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8918";
			}
			else if (this.Id == 8919)
			{
				this.Dispstr = "TONE";
				this.DispstrSelected = "TONE 済";
				this.DispstrSerialPrint = "SERIAL_PRINT_8919";
			}
		}

		#region それ以外のプロパティ実装部

		/// <summary>クラスのバージョンを取得します。</summary>
		[JsonIgnore]
		public int Version
		{
			// Returns the constant 2, where SignalColorListItemDTO_V1 returns 1; JsonIgnore keeps
			// it out of the JSON.
			get { return 2; }
		}

		#endregion それ以外のプロパティ実装部
	}
}
