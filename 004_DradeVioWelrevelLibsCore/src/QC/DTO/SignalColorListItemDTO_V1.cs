/*
 * Describes one signal-color list item: an Id, a scope, a judge flag, two display strings, and
 * references to an observation condition and a parameter collection, all serialized by
 * Newtonsoft.Json except the constant Version. The constructors first derive display strings from
 * the Id through SetDisp, which maps Ids 8910 to 8919 to short labels, and then fill the remaining
 * properties from arguments. The parameterless constructor chains to the full one with Id 8910,
 * EachBank scope, false and null for every other argument.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
	/// <summary>モジュールリストの項目の1つを表すDTOクラスを表します。</summary>
	[JsonObject("SignalColorListItem")]
	public class SignalColorListItemDTO_V1 : ISignalColorListItemDTO
	{
		private int _Id;
		private ListItemScope _Scope;
		private bool _IsJudgeable;
		private string _Dispstr;
		private string _DispstrSelected;
		private ISignalColorParameterCollectionDTO _SignalColorParameterCollection;
		private IObservationConditionItemDTO _ObservationConditionItem;
		#region ISignalColorListItemDTO プロパティ実装部

		/// <summary>アイテムのIDを取得または設定します。</summary>
		[JsonProperty("Id")]
		public int Id
		{
			get { return this._Id; }
			set { this._Id = value; }
		}
	
		/// <summary>
		/// The enum goes through StringEnumConverterWithDefault, which is given
		/// ListItemScope.EachBank as its argument.
		/// </summary>
		[JsonProperty("Scope")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
		public ListItemScope Scope
		{	get { return this._Scope; }
			set { this._Scope = value; }
		}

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

		/// <summary>各アイテムの式等を取得または設定します。</summary>
		[JsonProperty("SignalColorParameterCollection")]
		public ISignalColorParameterCollectionDTO SignalColorParameterCollection
		{	get { return this._SignalColorParameterCollection; }
			set { this._SignalColorParameterCollection = value; }
		}


		[JsonProperty("ObservationConditionItem")]
		public IObservationConditionItemDTO ObservationConditionItem
		{
			get { return this._ObservationConditionItem; }
			set { this._ObservationConditionItem = value; }
		}


		#endregion ISignalColorListItemDTO プロパティ実装部

		/// <summary>各プロパティを既定値で初期化し、新しいインスタンスを生成します。</summary>
		public SignalColorListItemDTO_V1() : this(8910, ListItemScope.EachBank	, false	 , null,null,null) { }

		/// <summary>各プロパティを指定の値で初期化し、新しいインスタンスを生成します。</summary>
		/// <param name="id">アイテムのIDを指定します。</param>
		/// <param name="isJudgeable">判定に利用するかを指定します。</param>
		public SignalColorListItemDTO_V1(int id , ListItemScope scope , bool isJudgeable, IObservationConditionItemDTO observationConditionItem, ISignalColorParameterCollectionDTO signalColorParameters, string dispForSelected)
		{
			// Id has to be assigned before SetDisp runs, because SetDisp reads it to pick the
			// labels.
			this.Id = id;
			// Later assignments to Id through the property do not call SetDisp again, so Dispstr
			// keeps the label chosen for the constructor Id.
			this.SetDisp();
			this.Scope = scope;
			this.IsJudgeable = isJudgeable;	
			// This replaces the DispstrSelected value SetDisp just chose, so only Dispstr survives
			// from SetDisp; with the parameterless constructor DispstrSelected ends up null.
			this.DispstrSelected = dispForSelected;
			this.ObservationConditionItem = observationConditionItem;
			this.SignalColorParameterCollection = signalColorParameters;
		}

		/// <summary>
		/// Maps the current Id to Dispstr and DispstrSelected by equality tests, e.g. Id 8913 gives
		/// "sC" and "sC 済". An Id outside 8910–8919 matches no branch and leaves both strings as
		/// they were, which right after construction is null.
		/// </summary>
		private void SetDisp()
		{
			if (this.Id == 8910)
			{
				this.Dispstr = "sR";
				this.DispstrSelected = "sR 済";
			}
			else if (this.Id == 8911)
			{
				this.Dispstr = "sG";
				this.DispstrSelected = "sG 済";
			}
			else if (this.Id == 8912)
			{
				this.Dispstr = "sB";
				this.DispstrSelected = "sB 済";
			}
			else if (this.Id == 8913)
			{
				this.Dispstr = "sC";
				this.DispstrSelected = "sC 済";
			}
			else if (this.Id == 8914)
			{
				this.Dispstr = "sY";
				this.DispstrSelected = "sY 済";
			}
			else if (this.Id == 8915)
			{
				this.Dispstr = "sM";
				this.DispstrSelected = "sM 済";
			}
			else if (this.Id == 8916)
			{
				this.Dispstr = "RGB";
				this.DispstrSelected = "RGB 済";
			}
			else if (this.Id == 8917)
			{
				this.Dispstr = "CMY";
				this.DispstrSelected = "CMY 済";
			}
			else if (this.Id == 8918)
			{
				this.Dispstr = "UID";
				this.DispstrSelected = "UID 済";
			}
			else if (this.Id == 8919)
			{
				this.Dispstr = "TONE";
				this.DispstrSelected = "TONE 済";
			}
		}

		#region それ以外のプロパティ実装部

		/// <summary>クラスのバージョンを取得します。</summary>
		[JsonIgnore]
		public int Version
		{
			// Returns the constant 1 instead of stored state; JsonIgnore keeps it out of the JSON.
			get { return 1; }
		}

		#endregion それ以外のプロパティ実装部
	}
}
