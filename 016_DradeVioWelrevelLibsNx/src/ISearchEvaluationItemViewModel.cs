using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// NameValueViewModel for search evaluation item.
    /// </summary>
    public interface ISearchEvaluationItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of evaluation item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Source ISearchEvaluationItem.
        /// </summary>
        ISearchEvaluationItem OriginalItem { get; }

        /// <summary>
        /// Modified flag.
        /// </summary>
        bool EvaluationModified { get; set; }

        /// <summary>
        /// Get the ISearchEvaluationItem item which was set in this class.
        /// </summary>
        /// <returns>Search evaluation item.</returns>
        ISearchEvaluationItem GetItem();
    }
}
