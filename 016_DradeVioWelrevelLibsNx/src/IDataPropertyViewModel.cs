namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Define the member of DataPropertyViewModel.
    /// </summary>
    public interface IDataPropertyViewModel
    {
        /// <summary>
        /// DataPropertyChildViewType.
        /// </summary>
        DataPropertyViewModel.DataPropertyChildViewType DataPropertyChildViewType { get; }

        /// <summary>
        /// Header title.
        /// </summary>
        string TabName { get; }

        /// <summary>
        /// Tab enabled.
        /// </summary>
        bool IsTabEnable { get; }
    }
}
