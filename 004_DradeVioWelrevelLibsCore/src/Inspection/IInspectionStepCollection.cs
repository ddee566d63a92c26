namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// The collection of inspection steps that a parent step belongs to.
    /// </summary>
    public interface IInspectionStepCollection
    {
    }
}
