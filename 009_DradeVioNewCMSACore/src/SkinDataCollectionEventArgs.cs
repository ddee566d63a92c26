/*
 * Tells SkinDataCollectionChanged handlers which operation, such as Add or Delete, changed the
 * collection.
 */
using System;

namespace DradeVio.NewCMSA.Core
{
    public class SkinDataCollectionEventArgs : EventArgs
    {

        public SkinDataCollectionEventArgs(SkinDataCollectionOperation operation)
            : base()
        {
            this.Operation = operation;
        }

        public SkinDataCollectionOperation Operation { get; }
    }
}
