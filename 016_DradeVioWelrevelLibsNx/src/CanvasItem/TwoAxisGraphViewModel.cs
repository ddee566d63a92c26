/*
 * Holds the graph model for a view. It starts with a new TwoAxisGraphModel, and SetGraphModel
 * swaps it.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem;

public class TwoAxisGraphViewModel {
    private TwoAxisGraphModel _twoAxisGraphModel;
    public TwoAxisGraphViewModel() {
        aDHb0vD5eVfstwNBjg.zZy8t1YW97pc3woiAl.F7YG9aUCB98Mg();
        _twoAxisGraphModel = new TwoAxisGraphModel();
    }

    /// <summary>
    /// Null is accepted, so both getters would then return null.
    /// </summary>
    public void SetGraphModel(TwoAxisGraphModel graphModel) {
        _twoAxisGraphModel = graphModel;
    }
    public TwoAxisGraphModel GraphModel => _twoAxisGraphModel;

    /// <summary>
    /// Returns the same instance as GraphModel, typed as ICanvasItemModel.
    /// </summary>
    public ICanvasItemModel GetCanvasItemModel() {
        return _twoAxisGraphModel;
    }
}
