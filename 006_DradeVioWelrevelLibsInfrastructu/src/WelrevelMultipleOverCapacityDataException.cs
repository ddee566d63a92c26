using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Infrastructure
{

    /// <summary>
    /// WelrevelMultipleOverCapacityDataException
    /// </summary>
    public class WelrevelMultipleOverCapacityDataException : WelrevelRuntimeException
    {
        /// <summary>
        /// the ids that were over capacity
        /// </summary>
        private readonly IEnumerable<string> ids;

        /// <summary>
        /// WelrevelMultipleOverCapacityDataException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="items">items</param>
        public WelrevelMultipleOverCapacityDataException(string message, IEnumerable<string> items) : base(message)
        {
            // The sequence is stored as passed, not copied, so a lazy sequence is enumerated only
            // when Items is read.
            this.ids = items;
        }

        /// <summary>
        /// Gets the items that were over capacity
        /// </summary>
        public IEnumerable<string> Items
        {
            get
            {
                return this.ids;
            }
        }
    }

}
