/*
 * Holds the current StatisticLabelModel for a view. The constructor starts with a default model,
 * SetStatisticLabelModel replaces it, and the property and GetCanvasItemModel both return
 * whichever model is current.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class StatisticLabelViewModel
    {
        private StatisticLabelModel _statisticLabelModel;
        public StatisticLabelViewModel()
        {
            _statisticLabelModel = new StatisticLabelModel();
        }

        public void SetStatisticLabelModel(StatisticLabelModel statisticLabelModel)
        {
            _statisticLabelModel = statisticLabelModel;
        }

        public StatisticLabelModel StatisticLabelModel => _statisticLabelModel;

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _statisticLabelModel;
        }
    }
}
