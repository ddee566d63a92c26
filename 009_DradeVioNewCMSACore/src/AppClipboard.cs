using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Holds deep copies of the last registered data so later edits to the originals never change
    /// what is pasted.
    /// </summary>
    public class AppClipboard
    {
        private List<ICalculableData> _clipboard;
        public AppClipboard()
        {
            _clipboard = new List<ICalculableData>();
        }

        /// <summary>
        /// Register dataList to Clipboard.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void RegisterToClipboard(IEnumerable<ISkinData> dataList)
        {
            // Each registration replaces the previous contents; an empty input leaves the
            // clipboard empty.
            _clipboard.Clear();

            foreach (var item in dataList.ToList())
            {
                // Items that are not ICalculableData are skipped silently, so Count can be lower
                // than the input size.
                if (item is ICalculableData calculableData)
                {
                    _clipboard.Add(calculableData.DeepCopy());
                }
            }
        }

        /// <summary>
        /// Get all datas on clipboard.
        /// </summary>
        public IEnumerable<ICalculableData> RetrieveDataOnClipBoard()
        {
            return _clipboard;
        }

        /// <summary>
        /// Get count of all datas on clibboard.
        /// </summary>
        public int Count()
        {
            return _clipboard.Count();
        }
    }
}
