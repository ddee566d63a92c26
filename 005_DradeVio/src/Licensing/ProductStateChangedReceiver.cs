/*
 * Publishes a changed feature code to ProductStateChanged subscribers; derived classes raise it
 * through the protected virtual method.
 */
using System;

namespace Licensing
{
    public class ProductStateChangedReceiver
    {
        public event EventHandler<ValueChangedEventArgs> ProductStateChanged;

        //Produktzustand geaendert
        protected virtual void OnProductStateChanged(int newfeatureCode)
        {
            // With no subscribers, no event args are built.
            if (ProductStateChanged == null)
                return;

            ValueChangedEventArgs args = new ValueChangedEventArgs();
            args.NewValue = newfeatureCode;
            ProductStateChanged(this, args);
        }
    }
}
