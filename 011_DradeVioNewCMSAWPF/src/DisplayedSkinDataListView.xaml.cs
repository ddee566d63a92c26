/*
 * Code-behind for a WPF user control that shows measured skin data in a DataGrid whose columns are
 * rebuilt from the view model's header list. When the DataContext becomes a
 * DisplayedSkinDataListViewModel, the control stores it, subscribes to its property, measurement,
 * column-width, list-update and print events, and builds the columns; every later handler relies
 * on that stored view model. Column widths go both ways through the view model's ColumnWidth
 * dictionary, keyed by item ID: the column builder reads it and SaveColumnsWidth writes it back.
 * Around a data refresh the horizontal scroll offset is saved first and restored after a scroll to
 * the bottom. Printing copies the visible columns into a separate grid and sends it straight to
 * the printer.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.NewCMSA.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// DisplayedSkinDataListView.xaml の相互作用ロジック
    /// </summary>
    public partial class DisplayedSkinDataListView : UserControl
    {
        /// <summary>
        /// Stays null until a matching DataContext arrives, and no handler checks it for null.
        /// </summary>
        DisplayedSkinDataListViewModel _dispSkinDataListVM;        
        /// <summary>
        /// Written when MeasuredDataChanging fires and reapplied when MeasuredDataChanged fires, so
        /// the user's horizontal position survives the list refresh.
        /// </summary>
        private double _lastHorizontalOffset = 0;                                       // 最後の水平スクロールバーの値
        private const int MAX_FONT_SIZE = 40;                                 // フォントサイズの最大値
        private const int MIN_FONT_SIZE = 5;                                  // フォントサイズの最小値
        /// <summary>
        /// Print widths keyed by the translated header text, so CreatePrintData finds a width only
        /// when a screen column's header equals one of these strings exactly. Being static, the
        /// texts are translated once, with the language active when the type is first used.
        /// </summary>
        private static readonly Dictionary<string, double> _skinListItemColumnsWidth = new Dictionary<string, double>              // SkinListItem(回帰式・評価順)の列幅
        {
            { TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_DATANAME_COLUMN_HEADER"), 80},
            { TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_SKINLISTITEMCOLLECTION_COMMENT"), 120},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_MELANIN"), 90},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_HEMOGLOBIN"), 60},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_OXYGEN_HEMOGLOBIN"), 105},
            { TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_SKINLISTITEMNAME_HUE"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_SKINLISTITEMNAME_VALUE"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_SKINLISTITEMNAME_CHROMA"), 53},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_LAB_L"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_LAB_A"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_LAB_B"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_LCH_C"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_LCH_H"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_ITA"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_SKINLISTITEMNAME_ITA_CATEGORY"), 90},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_MEASUREMENTAREA"), 50},
            { TheGlobalization.Default.T((IDString)"IDS_LISTITEM_INSTRUMENTNAME"), 70}
        };
        /// <summary>
        /// Row property the print check column binds to, in place of the template the screen uses.
        /// </summary>
        private static readonly string _checkColumnsBindingPathForPrint = "Original.Checkmark";     // 選択列のバインディングパース
        private readonly double _checkColumnWidthForPrint = 15;     // 選択列の幅
        
        public DisplayedSkinDataListView()
        {
            InitializeComponent();

            // Wiring waits for DataContextChanged because the view model is set after
            // construction, not passed in.
            this.DataContextChanged += DisplayedSkinDataList_DataContextChanged;
        }

        /// <summary>
        /// Any new value that is not this view model type, including null, is ignored and leaves
        /// the stored view model in place; each matching view model gets its own set of
        /// subscriptions.
        /// </summary>
        private void DisplayedSkinDataList_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)      // ViewModelを登録する
        {
            DisplayedSkinDataListViewModel vm = e.NewValue as DisplayedSkinDataListViewModel;
            if (vm != null)
            {
                _dispSkinDataListVM = vm;
                _dispSkinDataListVM.PropertyChanged += VM_PropertyChanged;

                // 測定データ更新時
                _dispSkinDataListVM.MeasuredDataChanging += VM_MeasuredDataChanging;
                _dispSkinDataListVM.MeasuredDataChanged += VM_MeasuredDataChanged;

                // 表示列・スキンリスト更新時
                _dispSkinDataListVM.UpdateColumnsWidth += new Action(SaveColumnsWidth);
                // Width saving and column rebuilding are exposed as plain actions so the view
                // model can trigger them.
                _dispSkinDataListVM.UpdateDataList += new Action(CreateDataGridColumn);

                // 印刷
                _dispSkinDataListVM.CallPrint += Print;

                // Builds columns at once, so DispHeaderList must already be non-null here; only
                // the PropertyChanged path checks it for null.
                CreateDataGridColumn();
            }
        }

        private void VM_MeasuredDataChanging(object sender, EventArgs e)        // 測定後
        {
            // Runs before the list is replaced, so the offset recorded is the one the user was
            // looking at.
            SaveHorizontalScrollbarPosition();      // 水平スクロールバーの位置を保存
        }

        /// <summary>
        /// Does not clamp; the 5 to 40 range is applied only by Ctrl+wheel zooming.
        /// </summary>
        public void SetInitialFontSize(double fontSize)     // 測定データリストのの現在フォントサイズの初期値を設定する
        {
            DataGrid.FontSize = fontSize;
        }

        /// <summary>
        /// Brings the newest rows into view at the bottom, then puts the horizontal position back.
        /// </summary>
        private void VM_MeasuredDataChanged(object sender, EventArgs e)         // 測定後、リストを更新したら
        {
            ScrollDataGridToBottom();               // 測定データ一覧を一番下へスクロールする
            RestoreHorizontalScrollbarPosition();   // 最後の操作による水平スクロールバーの値を呼び出し、表示する
        }

        private void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)             // VMのプロパティが変わったら
        {
            switch (e.PropertyName)
            {
                // Only this property name is handled; all other changes are ignored.
                case "DispHeaderList":                                    // 測定データリストの表示画面がかわったら
                    if (_dispSkinDataListVM.DispHeaderList != null)       
                    {
                        CreateDataGridColumn();                           // 測定データを表示するための列を作成する
                    }
                    break;
            }
        }
        /// <summary>
        /// Rebuilds every column: a check template column first, then one text column per header
        /// item in list order. Each text column binds through an indexer by displayed name, so a
        /// header "ITA" binds to "[ITA]" and row objects must answer that key.
        /// </summary>
        private void CreateDataGridColumn()                          // 測定データを表示するための列を作成する
        {
            DataGrid.Columns.Clear();                                // まず、列をクリアする

            // A template column, so SaveColumnsWidth skips it and its width is never stored.
            var checkBoxColumn = new DataGridTemplateColumn          // 最初にチェック列を作成する
            {
                Header = TheGlobalization.Default.T((IDString)"IDS_CMSA_DISPLAY_CHELCK_COLUMN_HEADER"),
                HeaderTemplate = this.FindResource("CheckBoxHeaderTemplate") as DataTemplate,
                CellTemplateSelector = this.FindResource("CellTemplateSelector") as DataTemplateSelector,
                MinWidth = 150
            };
            DataGrid.Columns.Add(checkBoxColumn);

            foreach (SkinListItem skinListItem in _dispSkinDataListVM.DispHeaderList)      // 列ヘッダーリストから列名を取出し、列を追加する。
            {
                var dataColumn = new DataGridTextColumn                                    // 列ヘッダーの表示名を列を作成する。
                {
                    Header = skinListItem.DisplayedName,
                    Binding = new Binding($"[{skinListItem.DisplayedName}]"),
                    ElementStyle = this.FindResource("NumericalCellStyle") as Style,
                    MinWidth = 70
                };

                // Stored 120 gives a width of 120; stored -1 (the value SaveColumnsWidth writes
                // for Auto) or 0 gives Auto; no entry keeps the DataGrid default.
                if (_dispSkinDataListVM.ColumnWidth.TryGetValue(skinListItem.ID, out double width))         // 記録した過去の列幅が正の値の場合、列幅をを記録した列幅にする
                {
                    if (width > 0)
                    {
                        dataColumn.Width = width;
                    }
                    else
                    {
                        dataColumn.Width = DataGridLength.Auto;
                    }
                }

                DataGrid.Columns.Add(dataColumn);
            }
        }
      
        /// <summary>
        /// Matches each text column back to its header item by comparing the header with
        /// DisplayedName; a column whose header is not a string gets a null header and finds no
        /// item unless a name is null. With duplicate display names, FirstOrDefault picks the first
        /// item, so each such column writes that item's ID.
        /// </summary>
        private void SaveColumnsWidth()         // 変更した列幅を記録する
        {
            foreach (DataGridColumn column in DataGrid.Columns)
            {
                if (column is DataGridTextColumn dataColumn)
                {
                    string header = null;
                    if (dataColumn.Header is string text)
                    {
                        header = text;
                    }

                    var skinListItem = _dispSkinDataListVM.DispHeaderList.FirstOrDefault(item => item.DisplayedName == header);
                    if (skinListItem != null)
                    {
                        if (dataColumn.Width.IsAuto)
                        {
                            // -1 marks Auto so a rebuild restores Auto instead of freezing the
                            // current pixel width.
                            _dispSkinDataListVM.ColumnWidth[skinListItem.ID] = -1;
                        }
                        else
                        {
                            // ActualWidth is the rendered width, so a star or default-sized column
                            // is stored as a fixed number.
                            _dispSkinDataListVM.ColumnWidth[skinListItem.ID] = dataColumn.ActualWidth;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Keeps the view model's SelectedItems in step using only the removed and added rows;
        /// items that are not SkinRowData become null through the as cast.
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)      // 選択した行データを記録する。
        {
            foreach (object removedItem in e.RemovedItems)
            {
                _dispSkinDataListVM.SelectedItems.Remove(removedItem as SkinRowData);
            }

            foreach (object addedItem in e.AddedItems)
            {
                _dispSkinDataListVM.SelectedItems.Add(addedItem as SkinRowData);
            }


            // Runs after SelectedItems is updated because the menu choice depends on its count.
            SwitchContextMenu();                  // キャンセルと複数選択時のときのコンテキストメニューを変更する

            _dispSkinDataListVM.SetSelectedItems();     // キャンセルコマンド用に、選択データをバインディングソースに更新

            _dispSkinDataListVM.SetMultiDataFuncActivationStatus();  // データリスト画面から複数測定データ機能を起動する
        }
        private void SwitchContextMenu()               // コンテキストメニューを変更する
        {
            DataGrid.ContextMenu = GetSuitableContextMenu();
        }
        /// <summary>
        /// More than one selected row gives the multiple-selection menu; zero or one gives the
        /// single-selection menu.
        /// </summary>
        private ContextMenu GetSuitableContextMenu()    // 状況に適した、キャンセルメニューを選択する
        {
            int selectedCount = _dispSkinDataListVM.SelectedItems.Count();      // 選択列の数
            if (selectedCount > 1)
            {
                return this.Resources["MultipleSelectedDataMenu"] as ContextMenu;
            }
            else
            {

                return this.Resources["SingleSelectedDataMenu"] as ContextMenu;
            }
        }

        /// <summary>
        /// With either Ctrl key down, each wheel event changes the font by exactly 1 whatever the
        /// Delta size, and a Delta of 0 counts as backward. The event is not marked handled, so the
        /// grid still receives it.
        /// </summary>
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)           // マウスホィールを回転する
        {
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))        // ctrlキーを押してる場合、アクセラリーオン
            {
                if (e.Delta > 0)                // 前へ回転する
                {
                    // The bound is checked before stepping, so a non-integer size set by
                    // SetInitialFontSize, such as 39.5, can step past 40 to 40.5.
                    if (DataGrid.FontSize < MAX_FONT_SIZE)    	// 測定データ一覧のフォントの大きさは最大40
                    {
                        DataGrid.FontSize++;                    // 測定データ一覧のフォントサイズ　Incriment
                    }
                }
                else                              // 後へ回転する
                {
                    if (DataGrid.FontSize > MIN_FONT_SIZE)	    // 測定データ一覧のフォントの大きさは最小5
                    {
                        DataGrid.FontSize--;                    // 測定データ一覧のフォントサイズ  Decriment
                    }
                }
            }
        }

        /// <summary>
        /// Assumes the grid template's first visual child is a Decorator holding the ScrollViewer;
        /// if the shape differs, or the grid has no rows, nothing scrolls.
        /// </summary>
        private void ScrollDataGridToBottom()                        // 一番下へスクロールする
        {
            if (DataGrid.Items.Count > 0)
            {
                // Vertical
                if (VisualTreeHelper.GetChild(DataGrid, 0) is Decorator border)
                {
                    if (border.Child is ScrollViewer scrollViewer)
                        scrollViewer.ScrollToEnd();
                }
            }
        }

        /// <summary>
        /// Uses the same template lookup as ScrollDataGridToBottom; if it fails, the previous
        /// offset is kept.
        /// </summary>
        private void SaveHorizontalScrollbarPosition()      // 水平スクロールバーの値を保存する
        {
            if (VisualTreeHelper.GetChild(DataGrid, 0) is Decorator border)
            {
                if (border.Child is ScrollViewer scrollViewer)
                    _lastHorizontalOffset = scrollViewer.HorizontalOffset;
            }
        }

        /// <summary>
        /// Reapplies the offset saved before the refresh; with no saved value this scrolls to 0.
        /// </summary>
        private void RestoreHorizontalScrollbarPosition()   // 最後の操作による水平スクロールバーの値を呼び出し、表示する
        {
            if (VisualTreeHelper.GetChild(DataGrid, 0) is Decorator border)
            {
                if (border.Child is ScrollViewer scrollViewer)
                    scrollViewer.ScrollToHorizontalOffset(_lastHorizontalOffset);
            }
        }

        /// <summary>
        /// Builds the print columns, then the margins and page settings, then prints with no
        /// preview. Only Win32Exception is caught: it logs the stack trace and shows an error box
        /// with one OK button and an empty callback; any other exception reaches the caller.
        /// </summary>
        private void Print(object sender, SkinDataListPrintEvenArgs e)      // 印刷を行う
        {
            try
            {
                CreatePrintData(e);        // 印刷データ作成
                // System.Drawing.Printing.Margins takes left, right, top, bottom in that order.
                var printMargins = new Margins(e.MarginLeft, e.MarginRight, e.MarginTop, e.MarginBottom);   // 余白

                var printableComponentLink = SetPrintSettings(e.PaperKind, e.IsHorizonal, printMargins);  // 用紙サイズ、印刷向き、余白を設定
                printableComponentLink.Print();     // プレビューしないで直接印刷する
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                TheLogger.Error(ex.StackTrace);
                _dispSkinDataListVM.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(
                        TheGlobalization.Default.T((IDString)"IDS_GENERALQC_FILE_LOCK_ERROR"),
                        TheGlobalization.Default.T((IDString)"IDS_COMMON_ERROR"),
                        WelrevelStandardButton.OK,
                        WelrevelStandardButton.OK,
                        MessageWindowRequest.MessageLevel.High),
                        (messageWindowRequest) =>
                        {

                        });
            }
        }

        /// <summary>
        /// Rebuilds the print grid's columns from the screen's columns in the same order, dropping
        /// the observation-condition column by header text. The check column becomes a blank-headed
        /// 15-wide column bound to the checkmark path; every other column binds by header through
        /// the indexer, as on screen.
        /// </summary>
        private void CreatePrintData(SkinDataListPrintEvenArgs e)       // 印刷データを作る
        {
            PrintListControl.Columns.Clear();
            foreach (DataGridColumn column in DataGrid.Columns)     // データリスト画面の表示列を取り出す
            {
                if (column.Header.ToString() == TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_SKINLISTITEMNAME_OBSERVATION_CONDITION"))
                {
                    continue;   //観察条件列は印刷しない
                }
                if (column.Header.ToString() == TheGlobalization.Default.T((IDString)"IDS_CMSA_DISPLAY_CHELCK_COLUMN_HEADER"))
                {
                    // チェック列は幅を既定値にする

                    var checkColumn = new GridColumn()	                // データリスト画面の表示列ごとに列を作る
                    {
                        Width = _checkColumnWidthForPrint,      // 既定値
                        Header = String.Empty,
                        UnboundType = UnboundColumnType.Object,
                        Binding = new Binding(_checkColumnsBindingPathForPrint)
                    };
                    PrintListControl.Columns.Add(checkColumn);	    // 印刷用データに列を追加する
                }
                else
                {
                    // TryGetValue leaves width at 0 when the header is missing: the melanin header
                    // gets 90, an unlisted header gets 0.
                    _skinListItemColumnsWidth.TryGetValue(column.Header.ToString(), out double width);

                    var printHeaderColumn = new GridColumn()	                // データリスト画面の表示列ごとに列を作る
                    {
                        Width = width,                                          // データリスト画面の表示列幅設定値
                        UnboundType = DevExpress.Data.UnboundColumnType.Object,      // 列の値の型は不定なので、Object型を使う
                        FieldName = column.Header.ToString(),               // 列名
                        Header = column.Header.ToString(),                  // 表示名
                        Binding = new Binding($"[{column.Header}]")         // リスト画面の表示列リバインディング
                    };
                    PrintListControl.Columns.Add(printHeaderColumn);	    // 印刷用データに列を追加する
                }
            }
        }

        /// <summary>
        /// Configures a link around PrintListTable; the header text joins the current group name
        /// and the observation condition with one space.
        /// </summary>
        private PrintableControlLink SetPrintSettings(PaperKindEnum paperKind, bool isHorizontal, System.Drawing.Printing.Margins margins)       // 印刷設定を行う
        {
            // 印刷データを作る
            PrintListControl.View.PrintRowIndentWidth = 0;                                        // 印刷する際、データ行ー左側が空かないように設定する

            var component = new PrintableControlLink(PrintListTable);                                       // 印刷用データ
            component.PageHeaderData = _dispSkinDataListVM.CurrentGroupNameText + " " + _dispSkinDataListVM.ObservationConditionText;	// 印刷するときのヘッダー(リスト表示対象項目及び観察条件を印刷する)
            // Converts by enum name, so every PaperKindEnum name must also exist in
            // System.Drawing.Printing.PaperKind, or Enum.Parse throws ArgumentException, which
            // Print does not catch.
            component.PaperKind = (System.Drawing.Printing.PaperKind)Enum.Parse(typeof(System.Drawing.Printing.PaperKind), paperKind.ToString());	                                    // 用紙サイズ

            component.PageHeaderTemplate = this.FindResource("Header") as DataTemplate;	                    // 印刷するときのヘッダーテンプレート
            component.Landscape = isHorizontal;	                                                            // 印刷する際の方向
            component.MinMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);	                    // 印刷部分の余白の有効範囲(最小)を設定する
            component.Margins = margins;		            // 印刷部分の余白を設定する

            return component;
        }
    }
}
