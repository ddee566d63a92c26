using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ShapeLineModel
    /// </summary>
    public class ShapeLineModel : ICanvasItemModel
    {
        // Event for update value
        public event EventHandler CallUpdateValue = (sender, e) => { };

        /// <summary>
        /// Canvas item type
        /// </summary>
        private readonly CanvasItemCode _itemType = CanvasItemCode.Line;

        /// <summary>
        /// CanvasObject type
        /// </summary>
        private readonly CanvasObjectType _objectType = CanvasObjectType.Shape;

        /// <summary>
        /// Z-order
        /// </summary>
        private int _zOrder;

        /// <summary>
        /// Position X
        /// </summary>
        private double _positionX_Px;

        /// <summary>
        /// Position Y
        /// </summary>
        private double _positionY_Px;

        /// <summary>
        /// MinHeight
        /// </summary>
        private double _minHeight_Px;

        /// <summary>
        /// MinWidth
        /// </summary>
        private double _minWidth_Px;

        /// <summary>
        /// Height
        /// </summary>
        private double _height_Px;

        /// <summary>
        /// Width
        /// </summary>
        private double _width_Px;

        // Line style
        private HtShapeLine _lineObject;

        /// <summary>
        /// ShapeLine Start Position X
        /// </summary>
        private double _startPositionX_Px;

        /// <summary>
        /// ShapeLine Start Position Y
        /// </summary>
        private double _startPositionY_Px;

        /// <summary>
        /// ShapeLine End Position X
        /// </summary>
        private double _endPositionX_Px;

        /// <summary>
        /// ShapeLine End Position Y
        /// </summary>
        private double _endPositionY_Px;

        /// <summary>
        /// Initializes a new instance of the ShapeLineModel class
        /// </summary>
        public ShapeLineModel()
        {
            // The line style starts as a solid black line; the numeric size is assigned on the
            // next line because the value object is created empty.
            LineObject = new HtShapeLine(HtLineStyle.Line, System.Drawing.Color.Black, new HtNumericalValue());
            // The default thickness is 1, so a new line is visible before any save data is loaded.
            LineObject.Size.EditValue = 1;
        }

        /// <summary>
        /// Get: Canvas item type
        /// </summary>
        public CanvasItemCode ItemType
        {
            get
            {
                return this._itemType;
            }
        }

        /// <summary>
        /// Get: CanvasObject type
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return this._objectType;
            }
        }

        /// <summary>
        /// Get/Set: Z-order
        /// </summary>
        public int ZOrder
        {
            get
            {
                return this._zOrder;
            }

            set
            {
                this._zOrder = value;
            }
        }

        /// <summary>
        /// Get/Set: Position X
        /// </summary>
        public double PositionX_Px
        {
            get
            {
                return this._positionX_Px;
            }

            set
            {
                this._positionX_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: Position Y
        /// </summary>
        public double PositionY_Px
        {
            get
            {
                return this._positionY_Px;
            }

            set
            {
                this._positionY_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: MinHeight
        /// </summary>
        public double MinHeight_Px
        {
            get
            {
                return this._minHeight_Px;
            }

            // MinHeight_Px and MinWidth_Px can only be set inside this class, and this class never
            // sets them, so for a line they stay at the double default of zero.
            private set
            {
                this._minHeight_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: MinWidth
        /// </summary>
        public double MinWidth_Px
        {
            get
            {
                return this._minWidth_Px;
            }

            private set
            {
                this._minWidth_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: Height
        /// </summary>
        public double Height_Px
        {
            get
            {
                return this._height_Px;
            }

            set
            {
                this._height_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: Width
        /// </summary>
        public double Width_Px
        {
            get
            {
                return this._width_Px;
            }

            set
            {
                this._width_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: LineObject
        /// </summary>
        public HtShapeLine LineObject
        {
            get
            {
                return this._lineObject;
            }

            set
            {
                this._lineObject = value;
            }
        }

        /// <summary>
        /// Get/Set:ShapeLine Start Position X
        /// </summary>
        public double StartPositionX_Px
        {
            get
            {
                return this._startPositionX_Px;
            }

            set
            {
                this._startPositionX_Px = value;
            }
        }

        /// <summary>
        /// Get/Set:ShapeLine Start Position Y
        /// </summary>
        public double StartPositionY_Px
        {
            get
            {
                return this._startPositionY_Px;
            }

            set
            {
                this._startPositionY_Px = value;
            }
        }

        /// <summary>
        /// Get/Set:ShapeLine End Position X
        /// </summary>
        public double EndPositionX_Px
        {
            get
            {
                return this._endPositionX_Px;
            }

            set
            {
                this._endPositionX_Px = value;
            }
        }

        /// <summary>
        /// Get/Set:ShapeLine End Position Y
        /// </summary>
        public double EndPositionY_Px
        {
            get
            {
                return this._endPositionY_Px;
            }

            set
            {
                this._endPositionY_Px = value;
            }
        }

        #region Factory Methods
        /// <summary>
        /// Creates a new ShapeLineModel instance from a DTO object.
        /// </summary>
        /// <param name="dto">IShapeLineModelDTO</param>
        /// <returns>ShapeLineModel</returns>
        public static ShapeLineModel FromDTO(IShapeLineModelDTO dto)
        {
            // A null DTO is reported as a read-data failure, not as a null reference, so the
            // caller's load error handling can catch it.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("ShapeLineModel [dto]", string.Empty);
            }

            // Only version 1 save data is understood; any other version number throws
            // NotSupportedException instead of returning a partly filled model.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto as IShapeLineModelDTO);
            }
            throw new NotSupportedException();
        }
        #endregion

        #region ICanvasItemModel Methods
        /// <summary>
        /// Convert CanvasItemModel to DTO with CanvasItemType
        /// </summary>
        /// <returns>CanvasItemModelDTO</returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // The interface-typed DTO is the same versioned object that ToDTO builds, so both save
            // paths write the same format.
            return this.ToDTO();
        }

        /// <summary>
        /// Update data
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Shapes carry no measurement data, so the dataTree and sessionInfo arguments are
            // ignored and refreshing only raises the event. The handler starts as an empty lambda,
            // so the event is never null when raised.
            this.CallUpdateValue(this, new EventArgs());
        }

        /// <summary>
        /// Update evaluations
        /// </summary>
        /// <param name="checkedMeasData">Checked evaluation</param>
        /// <param name="selectedMeasData">Selected evaluation</param>
        /// <param name="averageData">Average evaluation</param>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            //Do nothing
        }

        /// <summary>
        /// Set center value
        /// </summary>
        /// <param name="selectedMeasData">Selected measure data</param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            //Do nothing
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Creates a new ShapeLineModel instance from a ShapeLineModelDTO_V1 object.
        /// </summary>
        /// <param name="dto">ShapeLineModelDTO_V1</param>
        /// <returns>ShapeLineModel</returns>
        private static ShapeLineModel FromDTO_V1(IShapeLineModelDTO dto)
        {
            // The version check in FromDTO alone does not prove the concrete type, so the cast is
            // checked here as well. A version 1 DTO of another class is reported as a read-data
            // failure.
            var shapeLineModelDto = dto as ShapeLineModelDTO_V1;

            if (shapeLineModelDto == null)
            {
                throw new InvalidReadDataApplicationException("ShapeLineModel [shapeLineModelDto]", string.Empty);
            }

            // The constructor's default line style is replaced below by the stored one. The
            // default only matters if the stored LineObject is itself null.
            var model = new ShapeLineModel();

            // Set CanvasItemInfo
            model.SetCanvasItemInfoProperties(
                shapeLineModelDto.ZOrder,
                shapeLineModelDto.PositionX_Px,
                shapeLineModelDto.PositionY_Px,
                shapeLineModelDto.Height_Px,
                shapeLineModelDto.Width_Px);

            // Set LineObject
            model.LineObject = shapeLineModelDto.LineObject;

            // Set start position
            model.StartPositionX_Px = shapeLineModelDto.StartPositionX_Px;
            // The start and end points are stored apart from PositionX_Px and PositionY_Px and are
            // copied as they are, with no check against the item's width and height.
            model.StartPositionY_Px = shapeLineModelDto.StartPositionY_Px;

            // Set end position
            model.EndPositionX_Px = shapeLineModelDto.EndPositionX_Px;
            model.EndPositionY_Px = shapeLineModelDto.EndPositionY_Px;

            return model;
        }

        /// <summary>
        /// Convert ShapeLine model to DTO model
        /// </summary>
        /// <returns>ShapeLineModelDTO_V1</returns>
        public IShapeLineModelDTO ToDTO()
        {
            // Saving always writes version 1, the only version FromDTO can read back.
            return new ShapeLineModelDTO_V1(this);
        }

        /// <summary>
        /// SetProperties Method
        /// </summary>
        /// <param name="zOrder">Z-Order</param>
        /// <param name="positionX_Px">PositionX_Px</param>
        /// <param name="positionY_Px">PositionY_Px</param>
        /// <param name="height_Px">Height_Px</param>
        /// <param name="width_Px">Width_Px</param>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // This only assigns the five layout values; it does not validate ranges or raise
            // CallUpdateValue.
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }
        #endregion
    }
}
