using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Runtime.EventArgs
{
	/// <summary>
	/// Non-generic holder only for EventTypeEnum, shared by every RaiseExceptionEventArgs&lt;T&gt;.
	/// </summary>
	public class RaiseExceptionEventArgs
	{
		#region enum
		/// <summary>
		/// Dialog表示のイベントタイプを定義します
		/// </summary>
		public enum EventTypeEnum
		{
			/// <summary>
			/// エラーダイアログを表示
			/// </summary>
			Error,

			/// <summary>
			/// 警告ダイアログを表示
			/// </summary>
			Warning,

			/// <summary>
			/// 質問ダイアログを表示
			/// </summary>
			Question,
		}
		#endregion // enum
	}

	/// <summary>
	/// Dialog表示のイベントクラスを提供します
	/// </summary>
	/// <typeparam name="T">項目の型</typeparam>
	public class RaiseExceptionEventArgs<T>
	{
		#region readonly-variables

		/// <summary>
		/// 項目リストを保持します
		/// </summary>
		private readonly IEnumerable<T> _items;

		/// <summary>
		/// イベントタイプを保持します
		/// </summary>
		private readonly RaiseExceptionEventArgs.EventTypeEnum _eventType;

		#endregion // readonly-variables

		#region constructor

		/// <summary>
		/// 引数でインスタンスを生成します
		/// </summary>
		/// <param name="eventType">イベントタイプ</param>
		/// <param name="items">項目リスト</param>
		public RaiseExceptionEventArgs(RaiseExceptionEventArgs.EventTypeEnum eventType,
			IEnumerable<T> items)
		{
			// Items is stored as passed, not copied; a lazy sequence is evaluated again on each
			// read.
			_eventType = eventType;
			_items = items;
		}
		#endregion // constructor

		#region read-only

		/// <summary>
		/// 項目リストを取得します
		/// </summary>
		public IEnumerable<T> Items
		{
			// Returns the same sequence instance given to the constructor.
			get { return _items; }
		}
		/// <summary>
		/// イベントタイプを取得します
		/// </summary>
		public RaiseExceptionEventArgs.EventTypeEnum EventType
		{
			get { return _eventType; }
		}

		#endregion // read-only
	}
}
