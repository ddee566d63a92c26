/*
 * Provides a process-wide set of WPF routed commands for the canvas menu, so menu items and the
 * handlers bound to them can refer to the same command objects. Each public static property reads
 * and writes its own private static field, except ItemMeasurementType, which keeps its value in an
 * auto-property. The static constructor fills all fourteen properties with new RoutedCommand
 * instances before any member is first used. A later setter call swaps the instance for every
 * reader after it, but code that already read the earlier instance keeps that one, so replacements
 * belong before menus and command bindings are built.
 */
#region using

using System.Windows;
using System.Windows.Input;

#endregion

namespace DradeVio.Welrevel.Libs.Gui.WPF {
    /// <summary>
    /// キャンバスのメニューコマンドクラス
    /// </summary>
    public class CanvasMenuCommandClass {
        #region 静的メンバ

        /// <summary>
        /// グループ設定を行うプロパティ
        /// </summary>
        private static RoutedCommand s_groupSetting;

        /// <summary>
        /// アイテム設定を行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemSettingCommand;

        /// <summary>
        /// X方向アイテム設定を行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemSettingXCommand;

        /// <summary>
        /// Y方向アイテム設定を行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemSettingYCommand;

        /// <summary>
        /// アイテム観察モードを行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemObservationCommand;

        /// <summary>
        /// アイテム多点観察モードを行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemMultiObservationCommand;

        /// <summary>
        /// アイテム統計量を行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemStatisticCommand;

        /// <summary>
        /// アイテム情報表示を行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemInformationDisplayCommand;

        /// <summary>
        /// アイテム数値判定を行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemNumericCommand;

        /// <summary>
        /// アイテム画像オブジェクトを行うプロパティ
        /// </summary>
        private static RoutedCommand s_itemImageObjectCommand;

        /// <summary>
        /// グループ設定変更を行うプロパティ
        /// </summary>
        private static RoutedCommand s_changeGroupSettingCommand;

        /// <summary>
        /// プロパティ表示を行うプロパティ
        /// </summary>
        private static RoutedCommand s_showPropertyDialogCommand;
        
        /// <summary>
        /// マスタテンプレートの原点設定を行うプロパティ
        /// </summary>
        private static RoutedCommand s_masterTargetOrigin;

        /// <summary>
        /// グループ設定を行うプロパティ
        /// </summary>
        public static RoutedCommand GroupSetting {
            // Because the static constructor runs before this getter is first reached, it returns
            // a created command unless a caller has since assigned another value.
            get {return s_groupSetting;}
            // The setter stores any value given, null included, with no check; every setter in
            // this class behaves the same way.
            set {s_groupSetting = value;}
        }

        /// <summary>
        /// アイテム設定を行うプロパティ
        /// </summary>
        public static RoutedCommand ItemSetting {
            get {return s_itemSettingCommand;}
            set {s_itemSettingCommand = value;}
        }

        /// <summary>
        /// X方向アイテム設定を行うプロパティ
        /// </summary>
        public static RoutedCommand ItemSettingX {
            get {return s_itemSettingXCommand;}
            set {s_itemSettingXCommand = value;}
        }

        /// <summary>
        /// Y方向アイテム設定を行うプロパティ
        /// </summary>
        public static RoutedCommand ItemSettingY {
            get {return s_itemSettingYCommand;}
            set {s_itemSettingYCommand = value;}
        }

        /// <summary>
        /// アイテム観察モードを行うプロパティ
        /// </summary>
        public static RoutedCommand ItemObservartion {
            get { return s_itemObservationCommand; }
            set { s_itemObservationCommand = value; }
        }

        /// <summary>
        /// アイテム多点観察モードを行うプロパティ
        /// </summary>
        public static RoutedCommand ItemMultiObservartion {
            get { return s_itemMultiObservationCommand; }
            set { s_itemMultiObservationCommand = value; }
        }

        /// <summary>
        /// アイテム測定タイプを行うプロパティ
        /// </summary>
        public static RoutedCommand ItemMeasurementType { get; set; }

        /// <summary>
        /// アイテム統計量を行うプロパティ
        /// </summary>
        public static RoutedCommand ItemStatisticItem {
            // Each getter returns the field as it is now, so two reads separated by a setter call
            // can return different command objects.
            get {return s_itemStatisticCommand;}
            set {s_itemStatisticCommand = value;}
        }

        /// <summary>
        /// アイテム情報表示を行うプロパティ
        /// </summary>
        public static RoutedCommand ItemInformationDisplayItem {
            get {return s_itemInformationDisplayCommand;}
            set {s_itemInformationDisplayCommand = value;}
        }

        /// <summary>
        /// アイテム数値判定を行うプロパティ
        /// </summary>
        public static RoutedCommand ItemNumericItem {
            get {return s_itemNumericCommand;}
            set {s_itemNumericCommand = value;}
        }

        /// <summary>
        /// アイテム画像オブジェクトを行うプロパティ
        /// </summary>
        public static RoutedCommand ItemImageObjectItem {
            get {return s_itemImageObjectCommand;}
            set {s_itemImageObjectCommand = value;}
        }

        /// <summary>
        /// グループ設定変更を行うプロパティ
        /// </summary>
        public static RoutedCommand ChangeGroupSetting {
            get {return s_changeGroupSettingCommand;}
            set {s_changeGroupSettingCommand = value;}
        }

        /// <summary>
        /// プロパティ表示を行うプロパティ
        /// </summary>
        public static RoutedCommand ShowPropertyDialog {
            get {return s_showPropertyDialogCommand;}
            set {s_showPropertyDialogCommand = value;}
        }
        
        //<summary>
        //マスタテンプレートの原点設定を行うプロパティ
        //</summary>
        public static RoutedCommand MasterTargetOrigin {
            // This property has its own backing field like the others, so assigning it leaves the
            // other thirteen commands untouched.
            get { return s_masterTargetOrigin; }
            set { s_masterTargetOrigin = value; }
        }
        
        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static CanvasMenuCommandClass()
        {
            // Each call creates a separate instance with no input gestures, and WPF command
            // bindings match commands by instance, so a handler bound to one of these commands is
            // not invoked for another.
            GroupSetting = new RoutedCommand();
            ItemSetting = new RoutedCommand();
            ItemSettingX = new RoutedCommand();
            ItemSettingY = new RoutedCommand();
            ItemObservartion = new RoutedCommand();
            ItemMultiObservartion = new RoutedCommand();
            // This assignment goes through the auto-property, the only command in this class
            // without an explicit private field.
            ItemMeasurementType = new RoutedCommand();
            ItemStatisticItem = new RoutedCommand();
            ItemInformationDisplayItem = new RoutedCommand();
            ItemNumericItem = new RoutedCommand();
            ItemImageObjectItem = new RoutedCommand();
            ChangeGroupSetting = new RoutedCommand();
            ShowPropertyDialog = new RoutedCommand();
            // The assignments go through the public setters, so from this point every property
            // holds a non-null command until a caller replaces it.
            MasterTargetOrigin = new RoutedCommand();
        }
        #endregion
    }
}
