/*
 * Canvas model for a button with item code MacroButton and object type Button. It holds position,
 * z-order, size, caption text and an IWelrevelMacro command. Every property is a plain field
 * access, and nothing in this class runs the command. The constructor fixes the minimum size at 50
 * high by 140 wide and sets the caption. Position, z-order, height and width start at 0, and
 * Command starts at null until set.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class SampleMeasurementMacroButtonModel : ICanvasItemModel
    {
        #region private field
        private readonly CanvasItemCode _itemCode = CanvasItemCode.MacroButton;
        private readonly CanvasObjectType _objectType = CanvasObjectType.Button;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        /// <summary>
        /// Readonly, so these minimums can be set only in the constructor, which makes them 50 and
        /// 140 for every instance.
        /// </summary>
        private readonly double _minHeight_Px;
        private readonly double _minWidth_Px;
        /// <summary>
        /// Starts at 0, like the width. The Height_Px and Width_Px setters store any value without
        /// comparing it to MinHeight_Px or MinWidth_Px.
        /// </summary>
        private double _height_Px;
        private double _width_Px;
        private string _content;
        /// <summary>
        /// Only stored and returned here. Assigning a macro does not run it.
        /// </summary>
        private IWelrevelMacro _command;
        #endregion


        #region public property
        /// <summary>
        /// キャンバスアイテムのタイプを取得
        /// </summary>
        public CanvasItemCode ItemType
        {
            get { return _itemCode; }
        }

        /// <summary>
        /// ボタンのオブジェクトタイプを取得
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

        /// <summary>
        /// Z-Order
        /// </summary>
        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }
        /// <summary>
        /// X座標
        /// </summary>
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }
        /// <summary>
        /// Y座標
        /// </summary>
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }
        /// <summary>
        /// 高さ最小値
        /// </summary>
        public double MinHeight_Px
        {
            get { return _minHeight_Px; }
        }
        /// <summary>
        /// 幅最小値
        /// </summary>
        public double MinWidth_Px
        {
            get { return _minWidth_Px; }
        }
        /// <summary>
        /// 高さ
        /// </summary>
        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }
        /// <summary>
        /// 幅
        /// </summary>
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }
        /// <summary>
        /// ボタンに表示する文字列
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// ボタンのコマンド登録
        /// </summary>
        public IWelrevelMacro Command
        {
            get { return _command; }
            set { _command = value; }
        }
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SampleMeasurementMacroButtonModel()
        {
            Content = "Run WGET Sample";
            _minHeight_Px = 50;
            _minWidth_Px = 140;
        }

        /// <summary>
        /// DTO変換
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            throw new NotImplementedException();
        }

        #region Implement of ICanvasItemModel
        /// <summary>
        /// The three ICanvasItemModel update methods have empty bodies. Data trees, session info
        /// and evaluations passed to them leave this model unchanged.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }

        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        #endregion
    }
}
