/*
 * Edits the additional information of one sample (a comment, an image, a marker and user-defined
 * information) for a data property tab. The constructor reads each value from the sample's
 * AdditionalInfomation and wraps it in an ApplicableProperty, paired with a private callback that
 * writes a value back into the sample. Edits stay in these wrappers until ApplyEdit calls Apply on
 * each modified one. Session feature checks decide which parts are enabled. The image is also
 * turned into a WPF BitmapImage for display, and deleting it, after a confirmation dialog, clears
 * the marker, the display image and the image together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Prism.Commands;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Nx.Commands;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Tab view model of the Additional child view type; its enable flags and tab name are fixed
    /// once the constructor has run.
    /// </summary>
    public class DataPropertyAddtionalControlViewModel : ViewModelBase, IDataPropertyViewModel
    {
        /// <summary>
        /// The sample is read once in the constructor and written to only through the ApplyComment,
        /// ApplyImage and ApplyMarker callbacks.
        /// </summary>
        private readonly Sample _sample;
        /// <summary>
        /// Each wrapper holds a working value plus the callback that commits it to the sample.
        /// </summary>
        private ApplicableProperty<string> _comment;
        private ApplicableProperty<Bitmap> _image;
        private ApplicableProperty<MarkerDrawInfo> _markerDrawInfo;
        private SessionInfo _sessionInfo;
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        private readonly DataPropertyViewModel.DataPropertyChildViewType _dataPropertyChildViewType;
        private readonly string _tabName;
        private readonly bool _isTabEnable;
        private readonly bool _commentEnable;
        private readonly bool _userDefinedInfoEnable;
        private readonly bool _setImageEnable;
        /// <summary>
        /// Display copy of the image for WPF, built from the image value, not shared with it, and
        /// set to null when the image is deleted.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage _imageSource;
        private UserDefinedInformationsViewModel _UserDefInfoVM;
        private bool _onOtherLoad;
        private string _otherLoad;

        public DelegateCommand DataPropertyImageEditDialogCommand { get; private set; }
        public DelegateCommand DeleteImageButtonCommand { get; private set; }

        public WelrevelInteractionRequest<DataPropertyImageEditDialogRequest> DataPropertyImageEditDialogRequest { get; private set; }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _myMessageWindowRequest; }
        }
        public DataPropertyViewModel.DataPropertyChildViewType DataPropertyChildViewType
        {
            get
            {
                return _dataPropertyChildViewType;
            }
        }

        public string TabName
        {
            get
            {
                return _tabName;
            }
        }

        public bool IsTabEnable
        {
            get
            {
                return _isTabEnable;
            }
        }

        public bool CommentEnable
        {
            get
            {
                return _commentEnable;
            }
        }

        public bool UserDefinedInfoEnable
        {
            get
            {
                return _userDefinedInfoEnable;
            }
        }

        public bool SetImageEnable
        {
            get
            {
                return _setImageEnable;
            }
        }

        public ApplicableProperty<string> Comment
        {
            get { return _comment; }
            private set { _comment = value; }
        }

        public ApplicableProperty<Bitmap> Image
        {
            get { return _image; }
            set { _image = value; }
        }
        public ApplicableProperty<MarkerDrawInfo> MarkerDrawInfo
        {
            get { return _markerDrawInfo; }
            set { _markerDrawInfo = value; }
        }
        public System.Windows.Media.Imaging.BitmapImage ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value, "ImageSource"); }
        }

        public UserDefinedInformationsViewModel UserDefInfoVM
        {
            get
            {
                return _UserDefInfoVM;
            }
            set
            {
                _UserDefInfoVM = value;
            }
        }

        /// <summary>
        /// True when any one of the four parts has a pending change, so the user-defined
        /// information counts alongside the three wrapped values.
        /// </summary>
        public bool Modified
        {
            get
            {
                return Comment.Modified ||
                       Image.Modified ||
                       MarkerDrawInfo.Modified ||
                       UserDefInfoVM.Modified;
            }
        }

        public bool OnOtherLoad
        {
            get
            {
                return _onOtherLoad;
            }
            set
            {
                _onOtherLoad = value;
            }
        }

        public string OtherLoad
        {
            get
            {
                return _otherLoad;
            }
            set
            {
                _otherLoad = value;
            }
        }

        /// <summary>
        /// Every part is checked in turn, with no early exit, so all pending edits are committed in
        /// one call; the result is true if at least one part was applied and false if nothing had
        /// changed.
        /// </summary>
        public bool ApplyEdit()
        {
            bool ret = false;

            if (Comment.Modified)
            {
                Comment.Apply();
                ret = true;
            }

            if (Image.Modified)
            {
                Image.Apply();
                ret = true;
            }

            if (MarkerDrawInfo.Modified)
            {
                MarkerDrawInfo.Apply();
                ret = true;
            }

            if (UserDefInfoVM.Modified)
            {
                UserDefInfoVM.Apply();
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Commit callback for the comment wrapper: stores the value straight into the sample's
        /// additional information.
        /// </summary>
        private void ApplyComment(string value)
        {
            _sample.AdditionalInfomation.Comment = value;
        }

        private void ApplyImage(Bitmap value)
        {
            _sample.AdditionalInfomation.Image = value;
        }

        private void ApplyMarker(MarkerDrawInfo value)
        {
            _sample.AdditionalInfomation.Marker = value;
        }

        /// <summary>
        /// Converts a GDI+ bitmap to a WPF BitmapImage by encoding a copy as BMP into a memory
        /// stream and loading the BitmapImage from that stream.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage Bitmap2BitmapImage(System.Drawing.Bitmap bitmap)
        {
            // Encoding a new Bitmap made from the argument leaves the caller's bitmap untouched.
            System.Drawing.Bitmap bp = new System.Drawing.Bitmap(bitmap);

            System.Windows.Media.Imaging.BitmapImage bitmapImg = new System.Windows.Media.Imaging.BitmapImage();

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            bp.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);
            bitmapImg.BeginInit();
            // Save leaves the stream position at the end; without rewinding, the BitmapImage would
            // find no data to read.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            bitmapImg.StreamSource = memoryStream;
            bitmapImg.EndInit();

            return bitmapImg;
        }

        /// <summary>
        /// Shows an OK/Cancel confirmation with Cancel as the default and returns true only when
        /// the callback reports OK.
        /// </summary>
        private bool OpenConfirmDialog(string title, string message)
        {
            // Starts as Cancel, so if the callback has not run by the time Raise returns, the
            // method returns false.
            WelrevelStandardButton confirmButtonResult = WelrevelStandardButton.Cancel;

            _myMessageWindowRequest.Raise(
                MessageWindowRequest.Confirmation(
                    message,
                    title,
                    WelrevelStandardButton.OK | WelrevelStandardButton.Cancel,
                    WelrevelStandardButton.Cancel,
                    MessageWindowRequest.MessageLevel.Medium
                    ),
                request =>
                {
                    // Any result other than OK, such as closing the window, is treated as Cancel.
                    confirmButtonResult = WelrevelStandardButton.Cancel;
                    if (WelrevelStandardButton.OK == request.ButtonResult)
                    {
                        confirmButtonResult = request.ButtonResult;
                    }
                }
                );

            if (WelrevelStandardButton.OK == confirmButtonResult)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Bound to DeleteImageButtonCommand; does nothing when there is no display image, which is
        /// also the case when the sample had no image at construction.
        /// </summary>
        private void DeleteDataPropertyImage()
        {
            if (null == ImageSource)
            {
                return;
            }

            //Confirm
            if (OpenConfirmDialog(TheGlobalization.Default.T(Nx.Properties.Resources.IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG),
                TheGlobalization.Default.T(Nx.Properties.Resources.IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG_MESSAGE)) == false)
            {
                return;
            }

            // The marker is cleared together with the image, so none of the three is left behind
            // when the image is removed.
            this.MarkerDrawInfo.Value = null;
            this.ImageSource = null;
            this.Image.Value = null;
        }

        /// <summary>
        /// Feature flags come from sessionInfo, which the constructor dereferences directly.
        /// onOtherLoad and otherLoad are only stored.
        /// </summary>
        public DataPropertyAddtionalControlViewModel(Sample sample, DataTree tree, UserDefinedInformationList userDefinedInformationList,
                                    Dictionary<DataGUID, bool> isEnableToDeleteFromUserDefList,  
                                    SessionInfo sessionInfo = null, bool onOtherLoad = false, string otherLoad = null)
        {
            _sessionInfo = sessionInfo;

            _dataPropertyChildViewType = DataPropertyViewModel.DataPropertyChildViewType.Additional;
            _tabName = TheGlobalization.Default.T(Nx.Properties.Resources.IDS_DATA_PROPERTYTAB_ADDITIONAL);
            _isTabEnable = true;

            _sample = sample;

            // The image feature check also gates the other two flags: user-defined info and
            // comment each need it plus one further feature check of their own.
            _setImageEnable = _sessionInfo.IsFeatureAvailable(10305);
            _userDefinedInfoEnable = _sessionInfo.IsFeatureAvailable(10307) && _sessionInfo.IsFeatureAvailable(10305);

            _commentEnable = _sessionInfo.IsFeatureAvailable(10305) && _sessionInfo.IsFeatureAvailable(10333);

            // A null comment starts as an empty string, so the comment wrapper always begins with
            // a non-null value.
            var tmpValue1 = sample.AdditionalInfomation.Comment;
            if (tmpValue1 == null)
                tmpValue1 = String.Empty;

            this._comment = new ApplicableProperty<string>(tmpValue1, this.ApplyComment);

            Bitmap tmpValue2;
            // A new Bitmap is built from the sample's image, so edits to the working image do not
            // touch the sample's bitmap until ApplyImage stores a value.
            if (sample.AdditionalInfomation.Image == null)
                tmpValue2 = null;
            else
                tmpValue2 = new Bitmap(sample.AdditionalInfomation.Image);

            this._image = new ApplicableProperty<Bitmap>(tmpValue2, this.ApplyImage);

            MarkerDrawInfo tmpValue3;
            if(sample.AdditionalInfomation.Marker == null)
                tmpValue3 = null;
            else 
                tmpValue3 = new MarkerDrawInfo(sample.AdditionalInfomation.Marker);

            this._markerDrawInfo = new ApplicableProperty<MarkerDrawInfo>(tmpValue3, this.ApplyMarker);
            // The final argument is the inverse of the user-defined info flag. It is passed
            // together with the sample's current entries and the shared definition list.
            _UserDefInfoVM = new UserDefinedInformationsViewModel(sample.AdditionalInfomation.UserDefinedInformations,userDefinedInformationList, 3, true, !UserDefinedInfoEnable);

            DataPropertyImageEditDialogRequest = new WelrevelInteractionRequest<DataPropertyImageEditDialogRequest>();
            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // The edit dialog command receives this view model so that it can reach the dialog
            // request and the image properties.
            DataPropertyImageEditDialogCommand = new DradeVio.Welrevel.Libs.Nx.Commands.DataPropertyImageEditDialogCommand(this);
            DeleteImageButtonCommand = new DelegateCommand(DeleteDataPropertyImage);

            // The display image is built only when an image exists; otherwise ImageSource stays
            // null.
            if (this.Image != null && this.Image.Value != null)
            {
                ImageSource = Bitmap2BitmapImage(this.Image.Value);
            }

            OnOtherLoad = onOtherLoad;
            this.OtherLoad = otherLoad;
        }
    }
}
