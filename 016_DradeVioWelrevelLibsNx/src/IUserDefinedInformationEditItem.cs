/*
 * Editable wrapper around an IUserDefinedInformation Source with change notification.
 * ApplyToSource returns the edited result as information, IsSame compares two edit items, and
 * SetItemDefaultValue and UpdateValue take another information object.
 */
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IUserDefinedInformationEditItem : INotifyPropertyChanged
    {
        IUserDefinedInformation Source { get; }

        string Name { get; }

        IUserDefinedInformation ApplyToSource();

        string FieldTypeName { get; }

        bool IsReadOnly { get; }

        bool IsSame(IUserDefinedInformationEditItem other);

        void SetItemDefaultValue(IUserDefinedInformation info);

        void UpdateValue(IUserDefinedInformation info);

        IUserDefinedInformationEditItem ShallowCopy();
    }
}
