/*
 * Holds one rectangle model for a view, starting with a default instance that a caller can
 * replace, and returns that same object as its own type or as an ICanvasItemModel.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class ShapeRectangleViewModel
    {
        private ShapeRectangleModel _shapeRectangleModel;

        public ShapeRectangleViewModel()
        {
            _shapeRectangleModel = new ShapeRectangleModel();
        }

        public void SetShapeRectangleModel(ShapeRectangleModel rectangleModel)
        {
            // Only the reference is stored, so changes made through either getter reach the
            // caller's instance.
            _shapeRectangleModel = rectangleModel;
        }

        public ShapeRectangleModel RectangleModel
        {
            get { return _shapeRectangleModel; }
        }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _shapeRectangleModel;
        }
    }
}
