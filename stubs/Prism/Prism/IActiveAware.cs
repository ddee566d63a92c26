// Stands in for Prism.IActiveAware of Prism.Core.
using System;

namespace Prism
{
    /// <summary>
    /// An object that tracks whether it is active.
    /// </summary>
    public interface IActiveAware
    {
        /// <summary>
        /// Gets or sets whether the object is active.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Raised when <see cref="IsActive"/> changes.
        /// </summary>
        event EventHandler IsActiveChanged;
    }
}
