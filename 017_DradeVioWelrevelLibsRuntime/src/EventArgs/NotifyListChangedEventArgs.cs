using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Runtime.EventArgs
{
	/// <summary>
	/// Non-generic holder only for EventTypeEnum, so every NotifyListChangedEventArgs&lt;T&gt;
	/// shares one enum type.
	/// </summary>
	public class NotifyListChangedEventArgs
	{
		#region enum
		/// <summary>
		/// Collection変更のイベントタイプを定義します
		/// </summary>
		public enum EventTypeEnum
		{
			/// <summary>
			/// コレクションに項目が追加
			/// </summary>
			Add,

			/// <summary>
			/// コレクションに項目が削除
			/// </summary>
			Remove,

			/// <summary>
			/// コレクションのクリア
			/// </summary>
			Clear,
		}
		#endregion // enum
	}

	/// <summary>
	/// Collection変更のイベントクラスを提供します
	/// </summary>
	/// <typeparam name="T">項目の型</typeparam>
	public class NotifyListChangedEventArgs<T>
	{
		#region readonly-variables

		/// <summary>
		/// 項目リストを保持します
		/// </summary>
		private readonly IEnumerable<T> _items;

		/// <summary>
		/// イベントタイプを保持します
		/// </summary>
		private readonly NotifyListChangedEventArgs.EventTypeEnum _eventType;

		#endregion // readonly-variables

		#region constructor

		/// <summary>
		/// 引数でインスタンスを生成します
		/// </summary>
		/// <param name="eventType">イベントタイプ</param>
		/// <param name="items">項目リスト</param>
		public NotifyListChangedEventArgs(NotifyListChangedEventArgs.EventTypeEnum eventType,
			IEnumerable<T> items)
		{
			// Items is kept as passed, not copied; a lazy sequence is evaluated again by each
			// reader, and Clear may carry an empty or null list.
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
		public NotifyListChangedEventArgs.EventTypeEnum EventType
		{
			get { return _eventType; }
		}

		#endregion // read-only
	}
}
