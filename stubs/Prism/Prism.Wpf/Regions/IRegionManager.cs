// Stands in for Prism.Regions.IRegionManager of Prism.Wpf; the parts import the namespace but call none of its members.
namespace Prism.Regions
{
    /// <summary>
    /// Manages the regions of the views.
    /// </summary>
    public interface IRegionManager
    {
    }
}
