/*
 * Splits a collection into fixed-size pages and drives a WPF pager over it. SetFilterCollection
 * rebuilds the page list from the item count, pulls the current page back into range and installs
 * a filter on the collection's default view, so only the current page's rows show. SetCurrentPage,
 * called directly or through the four navigation commands, moves the page, limits the visible page
 * links to a window around it and recomputes which commands and links are enabled. The page size
 * and the window size are plain fields set through the Set methods. Both filters read CurrentPage
 * and the page size each time they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
	/// <summary>
	/// UCCPageControlの画面情報彙
	/// </summary>
	public class PagingViewModel : BindableBase
	{
		/// <summary>
		/// Backing field for CurrentPage, a 1-based page number.
		/// </summary>
		private int _curentPage;
		/// <summary>
		/// ページ切り替え用コマンド（前へ）
		/// </summary>
		public ICommand PrevCommand => _prevCommand;
		private readonly ICommand _prevCommand;
		/// <summary>
		/// ページ切り替え用コマンド（次へ）
		/// </summary>
		public ICommand NextCommand => _nextCommand;
		private readonly ICommand _nextCommand;
		/// <summary>
		///  ページ切り替え用コマンド（先頭へ）
		/// </summary>
		public ICommand TopCommand => _topCommand;
		private readonly ICommand _topCommand;
		/// <summary>
		/// ページ切り替え用コマンド（末尾へ）
		/// </summary>
		public ICommand LastCommand => _lastCommand;
		private readonly ICommand _lastCommand;
		/// <summary>
		/// Holds one PageInfo for each page from 1 to GetLastPageNumber(), rebuilt by
		/// SetFilterCollection.
		/// </summary>
		private readonly ObservableCollection<PageInfo> _pages;

		/// <summary>
		/// PageInfoクラス
		/// </summary>
		public class PageInfo : BindableBase
		{
			private readonly int _pageNumber;
			private bool _canExecute;
			/// <summary>
			/// A page link starts disabled; SetCanExecute enables every link except the current
			/// page's.
			/// </summary>
			public PageInfo(int pageNumber)
			{
				this._pageNumber = pageNumber;
				this.CanExecute = false;
			}
			public int PageNumber => _pageNumber;
			public bool CanExecute
			{
				get => _canExecute;
				set => SetProperty(ref this._canExecute, value);

			}
		}


		/// <summary>
		/// ページ情報のリスト
		/// </summary>
		public ObservableCollection<PageInfo> Pages => _pages;
		/// <summary>
		/// 現在のページ番号
		/// </summary>
		public int CurrentPage
		{
			get => _curentPage;
			private set => SetProperty(ref this._curentPage, value);
		}

		private int _displayPageCount;
		private int _displayDataCountAll;
		private int _displayDataCountPerPage;
		private bool _canExecutePrev;
		private bool _canExecuteNext;
		private bool _canExecuteTop;
		private bool _canExecuteLast;

		/// <summary>
		/// 前へコマンドの実行可否
		/// </summary>
		public bool CanExecutePrev
		{
			get => this._canExecutePrev;
			set => SetProperty(ref this._canExecutePrev, value);
		}
		/// <summary>
		/// 次へコマンドの実行可否
		/// </summary>
		public bool CanExecuteNext
		{
			get => this._canExecuteNext;
			set => SetProperty(ref this._canExecuteNext, value);
		}
		/// <summary>
		/// 先頭へコマンドの実行可否
		/// </summary>
		public bool CanExecuteTop
		{
			get => this._canExecuteTop;
			set => SetProperty(ref this._canExecuteTop, value);
		}
		/// <summary>
		/// 末尾へコマンドの実行可否
		/// </summary>
		public bool CanExecuteLast
		{
			get => this._canExecuteLast;
			set => SetProperty(ref this._canExecuteLast, value);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PagingViewModel()
		{
			this._curentPage = 1;
			// With int.MaxValue per page, any non-empty collection fits on page 1 until
			// SetDataCountPerPage is called.
			this._displayDataCountPerPage = int.MaxValue; // defaut set same as one page
			this._pages = new ObservableCollection<PageInfo>();
			// ObservesProperty makes each command re-query its can-execute handler whenever the
			// matching CanExecute property changes, so SetCanExecute's assignments reach bound
			// buttons.
			this._prevCommand = new DelegateCommand(this.DoPrev, this.OnCanExecutePrev).ObservesProperty(() => this.CanExecutePrev);
			this._nextCommand = new DelegateCommand(this.DoNext, this.OnCanExecuteNext).ObservesProperty(() => this.CanExecuteNext);
			this._topCommand = new DelegateCommand(this.DoTop, this.OnCanExecuteTop).ObservesProperty(() => this.CanExecuteTop);
			this._lastCommand = new DelegateCommand(this.DoLast, this.OnCanExecuteLast).ObservesProperty(() => this.CanExecuteLast);
		}

		/// <summary>
		/// 一度にページ切り替え用リンクを表示するページ数を設定する
		/// </summary>
		/// <param name="displayPageCount"></param>
		public void SetDisplayPageCount(int displayPageCount)
		{
			// Only stored here; it shapes the visible page-link window on the next SetCurrentPage
			// call.
			this._displayPageCount = displayPageCount;
		}

		/// <summary>
		/// 総表示データ数を設定する
		/// </summary>
		/// <param name="displayDataCountAll"></param>
		public void SetDisplayCountAll(int displayDataCountAll)
		{
			// SetFilterCollection overwrites this value with the collection's own Count.
			this._displayDataCountAll = displayDataCountAll;
		}

		/// <summary>
		/// 1ページあたりの表示データ数を設定する
		/// </summary>
		/// <param name="dataCountPerPage"></param>
		public void SetDataCountPerPage(int dataCountPerPage)
		{
			this._displayDataCountPerPage = dataCountPerPage;
		}



		/// <summary>
		/// 表示するフィルター反映対象のコレクションが変更された時に呼び出すこと
		/// </summary>
		/// <param name="collection"></param>
		/// <typeparam name="T"></typeparam>
		public void SetFilterCollection<T>(ObservableCollection<T> collection)
		{
			this._displayDataCountAll = collection.Count;

			// Pages are recreated from scratch, so PageInfo objects held elsewhere no longer
			// belong to the list.
			this.Pages.Clear();
			foreach (var pageInfo in CreatePageInfos())
			{
				this.Pages.Add(pageInfo);
			}

			// With an empty list GetLastPageNumber returns 0, so CurrentPage is kept at 1;
			// nothing is shown because there is nothing to show.
			if (CurrentPage > GetLastPageNumber())
			{
				CurrentPage = Math.Max(1, GetLastPageNumber());
			}

			// Each item is mapped to its index in the collection and kept only if that index lies
			// on the current page. IndexOf returns the first equal item, so equal items share the
			// first one's index.
			CollectionViewSource.GetDefaultView(collection).Filter = x =>
			{
				var value = (T)x;
				var index = collection.IndexOf(value);
				return IsPagingArea(index);
			};
			SetCanExecute();
		}


		/// <summary>
		/// 現在設定されている最後のページ番号を返却する
		/// </summary>
		/// <returns></returns>
		public int GetLastPageNumber()
		{
			// Ceiling division. For example, 25 items at 10 per page gives 25/10 = 2, and the
			// remainder of 5 adds one, so the result is 3. With 0 items the result is 0.
			var x = this._displayDataCountAll / this._displayDataCountPerPage;
			if (this._displayDataCountAll % this._displayDataCountPerPage != 0) x++;
			return x;
		}

		/// <summary>
		/// 指定した番号のページを表示する
		/// </summary>
		/// <param name="pageNumber"></param>
		/// <returns></returns>
		public void SetCurrentPage(int pageNumber)
		{
			// The page number is stored as given, without a range check.
			this.CurrentPage = pageNumber;
			// When every page link fits in the window, no page-link filter is set up.
			if (this.Pages.Count <= this._displayPageCount)
			{
				return;
			}

			// Centres the window on the page. For example, with a window of 5 and page 7 of 20,
			// middle is 2 and the links are pages 5 to 9. For page 19 the range 17 to 21 passes
			// the last page, so it shifts to 16 to 20.
			var middle = (this._displayPageCount - 1) / 2;
			var startPageNumber = pageNumber - middle;
			if (startPageNumber < 1) startPageNumber = 1;
			var lastPageNumber = GetLastPageNumber();

			var displayPageNumbers = Enumerable.Range(startPageNumber, this._displayPageCount);
			if (displayPageNumbers.Last() > lastPageNumber)
			{
				displayPageNumbers = Enumerable.Range(1 + lastPageNumber - this._displayPageCount, this._displayPageCount);
			}
			CollectionViewSource.GetDefaultView(this.Pages).Filter = x =>
			{
				var value = (PageInfo)x;
				// displayPageNumbers is a lazy Range, so Contains re-enumerates it on each call.
				return displayPageNumbers.Contains(value.PageNumber);
			};

			SetCanExecute();
		}


		/// <summary>
		/// 現在の表示ページの項目を返却する
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public IEnumerable<T> GetCurrentDisplayItems<T>(IEnumerable<T> items)
		{
			// Pairs each item with its position so the same IsPagingArea test as the view filter
			// applies. Evaluation is deferred, so the CurrentPage in effect at enumeration time
			// decides the result.
			foreach (var item in items.Select((item, index) => (item, index)))
			{
				if (IsPagingArea(item.index))
				{
					yield return (item.item);
				}
			}
		}

		private bool IsPagingArea(int index)
		{
			// For example, page 3 at 10 per page covers indices 20 up to 29. The end index is
			// exclusive.
			var pagingStartIndex = (this.CurrentPage - 1) * this._displayDataCountPerPage;
			var pagingEndIndex = pagingStartIndex + this._displayDataCountPerPage;
			return pagingStartIndex <= index && index < pagingEndIndex;

		}

		private IEnumerable<PageInfo> CreatePageInfos()
		{
			// An empty collection gives Range(1, 0), so no pages are created.
			return Enumerable.Range(1, GetLastPageNumber()).Select(x =>
			{
				var vm = new PageInfo(x);
				return vm;
			});
		}
		/// <summary>
		/// No bound check is made here; SetCanExecute disables Prev on page 1.
		/// </summary>
		private void DoPrev()
		{
			SetCurrentPage(this.CurrentPage - 1);
		}

		private void DoNext()
		{
			// No bound check is made here; SetCanExecute disables Next on the last page.
			SetCurrentPage(this.CurrentPage + 1);
		}

		private void DoTop()
		{
			SetCurrentPage(1);
		}

		private void DoLast()
		{
			SetCurrentPage(GetLastPageNumber());
		}

		/// <summary>
		/// These handlers only report the flags that SetCanExecute maintains.
		/// </summary>
		private bool OnCanExecutePrev()
		{
			return CanExecutePrev;
		}

		private bool OnCanExecuteNext()
		{
			return CanExecuteNext;
		}

		private bool OnCanExecuteTop()
		{
			return CanExecuteTop;
		}

		private bool OnCanExecuteLast()
		{
			return CanExecuteLast;
		}

		private void SetCanExecute()
		{
			// All four flags are cleared first, so with a single page none of them is re-enabled.
			this.CanExecuteTop = false;
			this.CanExecutePrev = false;
			this.CanExecuteNext = false;
			this.CanExecuteLast = false;

			if (this.CurrentPage != 1)
			{
				this.CanExecuteTop = true;
				this.CanExecutePrev = true;
			}
			if (this.CurrentPage < GetLastPageNumber())
			{
				this.CanExecuteNext = true;
				this.CanExecuteLast = true;
			}

			// Walks a ToList copy of the pages and marks every link as usable except the current
			// page's.
			foreach (var page in this.Pages.ToList())
			{
				page.CanExecute = page.PageNumber != this.CurrentPage;
			}
		}
	}
}
