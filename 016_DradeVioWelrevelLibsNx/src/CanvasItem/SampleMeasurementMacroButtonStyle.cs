/*
 * Describes the macro button canvas item with fixed values: item code MacroButton and object type
 * Button, the same pair that SampleMeasurementMacroButtonModel reports. It also gives icon style
 * id "Button" and custom style id "Runwget". Each property returns a readonly field whose value is
 * fixed once the instance exists.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class SampleMeasurementMacroButtonStyle : ICanvasItemStyle
    {
        private readonly CanvasItemCode _itemCode = CanvasItemCode.MacroButton;
        /// <summary>
        /// These style id strings are returned unchanged by ItemIconStyleId and ItemCustomStyleId.
        /// </summary>
        private readonly string _itemIconStyleId = @"Button";
        private readonly string _itemCustomStyleId = @"Runwget";
        private readonly string _displayString;
        private readonly CanvasObjectType _objectType = CanvasObjectType.Button;

        /// <summary>
        /// キャンバスアイテムの種別IDを返却する
        /// </summary>
        public CanvasItemCode ItemId
        {
            get { return _itemCode; }
        }

        /// <summary>
        /// キャンバスにドラッグドロップで追加されるであろうボタンのスタイルIDを返却する
        /// </summary>
        public string ItemIconStyleId
        {
            get { return _itemIconStyleId; }
        }

        /// <summary>
        /// 設定ダイアログで表示。ユーザーが作成できるカスタムスタイルには CanvasItemStyle="Measure" の指定を含めること
        /// </summary>
        public string ItemCustomStyleId
        {
            get { return _itemCustomStyleId; }
        }

        /// <summary>
        /// 表示文字列
        /// </summary>
        public string DisplayString
        {
            get { return _displayString; }
        }

        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }
    }
}
