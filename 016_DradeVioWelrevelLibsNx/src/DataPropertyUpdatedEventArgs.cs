/*
 * Event data that carries the data tree node whose properties were updated, read through
 * UpdatedNode.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System;

namespace DradeVio.Welrevel.Libs.Nx
{

    public class DataPropertyUpdatedEventArgs : EventArgs
    {

        private readonly IDataTreeNode _node;
        public DataPropertyUpdatedEventArgs(IDataTreeNode node)
        {
            _node = node;
        }

        public IDataTreeNode UpdatedNode => _node;

    }

}
