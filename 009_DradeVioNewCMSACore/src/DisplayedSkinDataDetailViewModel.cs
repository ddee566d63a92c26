/*
 * Backs the detail settings dialog, which lists one DisplayedSkinDataDetailInfo per graph. The
 * collection passed in is bound and edited in place. OkCommand sets IsResult to true and then runs
 * CloseCommand, which the owner must assign. Closing any other way leaves IsResult false, so the
 * owner can tell a confirmed dialog from a dismissed one.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace DradeVio.NewCMSA.Core
{
    public class DisplayedSkinDataDetailViewModel : BindableBase, INotifyPropertyChanged
    {
        #region Field
        private ObservableCollection<DisplayedSkinDataDetailInfo> _detailInfo;
        private IsDisplayEnum _isDisplayFinderImage;
        #endregion

        #region Constructor
        public DisplayedSkinDataDetailViewModel(ObservableCollection<DisplayedSkinDataDetailInfo> detailInfo)
        {
            // The can-execute delegate always returns true, so OK is never disabled.
            OkCommand = new DelegateCommand(DetailSetting, ()=>true);
            DetailInfo = detailInfo;
            IsResult = false;
        }
        #endregion

        #region Properties
        public ObservableCollection<DisplayedSkinDataDetailInfo> DetailInfo
        {
            get { return _detailInfo; }
            set { SetProperty(ref _detailInfo, value); }
        }

        public IsDisplayEnum IsDisplayFinderImage
        {
            get { return _isDisplayFinderImage; }
            set { SetProperty(ref _isDisplayFinderImage, value); }
        }

        public bool IsResult { get; set; }
        public ICommand OkCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public event EventHandler CloseEventHandler;
        #endregion

        #region Methods
        private void DetailSetting()
        {
            IsResult = true;
            // If CloseCommand is unassigned, IsResult still becomes true but nothing closes.
            CloseCommand?.Execute(null);
        }
        #endregion
    }
}
