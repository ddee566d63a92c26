namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// CanvasItem PerMonitorDpi Aware.
    /// </summary>
    public interface ICanvasItemPerMonitorDpiAware
    {
        /// <summary>
        /// Updates when the DPI changes.
        /// </summary>
        void DpiChangedUpdate();
    }
}
