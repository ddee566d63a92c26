namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Define the member of MeasurementTypeControlViewModel.
    /// </summary>
    public interface IMeasurementTypeControlViewModel
    {
        /// <summary>
        /// Header title.
        /// </summary>
        string TabName { get; }

        /// <summary>
        /// TabType.
        /// </summary>
        MeasurementTypeControlType TabType { get; }
    }
}
