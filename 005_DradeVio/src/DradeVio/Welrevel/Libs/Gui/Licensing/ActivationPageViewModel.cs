using System.Windows.Input;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// One page of the licence activation wizard: its ID and the commands of the wizard's Back, Next,
    /// Cancel, Finish and OK buttons, plus the one that opens the user registration page. A page
    /// without a command has no such button.
    /// </summary>
    public class ActivationPageViewModel : BindableBase
    {
        public ActivationPageViewModel(ActivationPageID id,
            ICommand onBack = null, ICommand onNext = null, ICommand onCancel = null,
            ICommand onFinish = null, ICommand onOK = null, ICommand onOpenUserRegistration = null)
        {
            ID = id;
            BackCommand = onBack;
            NextCommand = onNext;
            CancelCommand = onCancel;
            FinishCommand = onFinish;
            OKCommand = onOK;
            OpenUserRegistrationCommand = onOpenUserRegistration;
        }

        public ActivationPageID ID { get; }
        public ICommand BackCommand { get; }
        public ICommand NextCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand FinishCommand { get; }
        public ICommand OKCommand { get; }
        public ICommand OpenUserRegistrationCommand { get; }
    }
}
