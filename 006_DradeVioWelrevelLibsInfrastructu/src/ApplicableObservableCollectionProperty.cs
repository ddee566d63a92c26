/*
 * Wraps a list as an editable ObservableCollection while keeping a separate snapshot of the last
 * applied contents; Modified compares the two element by element on every read, and Apply passes
 * the live collection to the callback and then retakes the snapshot.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class ApplicableObservableCollectionProperty<T> : BindableBase, IApplicableProperty
    {
        private ReadOnlyCollection<T> _original;
        private ObservableCollection<T> _value;
        private Action<IEnumerable<T>> _onApply;
        private IEqualityComparer<T> _comparer;

        // Plansで不要というのでOnOffは付けない。拡張を変更してもよい

        public bool Visible => true;
        /// <summary>
        /// SequenceEqual with a null comparer falls back to default equality, so [1,2] against
        /// [2,1] is modified, and reordering back makes it unmodified again.
        /// </summary>
        public bool Modified => !_original.SequenceEqual(_value, _comparer);
        public ObservableCollection<T> Value => _value;
        public ApplicableObservableCollectionProperty(IEnumerable<T> value) : this(value, null)
        {
        }

        public ApplicableObservableCollectionProperty(IEnumerable<T> value, Action<IEnumerable<T>> onApply) : this(value, onApply, null)
        {
        }

        public ApplicableObservableCollectionProperty(IEnumerable<T> value, Action<IEnumerable<T>> onApply, IEqualityComparer<T> comparer)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            _value = new ObservableCollection<T>(value);
            _original = new ReadOnlyCollection<T>(value.ToList());
            _onApply = onApply;
            _comparer = comparer;
        }
        public void Apply()
        {
            _onApply?.Invoke(_value);
            _original = new ReadOnlyCollection<T>(_value.ToList());
        }
    }
}
