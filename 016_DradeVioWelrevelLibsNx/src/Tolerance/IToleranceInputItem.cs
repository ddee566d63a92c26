using System.ComponentModel;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Tolerance;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// Tolerance input item interface.
    /// </summary>
    public interface IToleranceInputItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Property of applicable.
        /// </summary>
        ApplicableProperty<bool> Enabled { get; set; }

        /// <summary>
        /// Property of value.
        /// </summary>
        ApplicableProperty<double> Value { get; set; }

        /// <summary>
        /// Tolerance adittional information properties.
        /// </summary>
        ToleranceAdditionalInfoProperties AdditionalInfoProperties { get; }

        /// <summary>
        /// Can usebale or not.
        /// </summary>
        bool CanEdit { get; }
    }
}
