/*
 * Writes the signal color settings held by a SignalColorSettingViewModel to a data file as JSON,
 * and reports write failures through an interaction request instead of throwing.
 * WriteSignalColorInfo reads the view model's current selections and builds a SignalColorFileInfo.
 * It then converts that to its DTO, serializes it and passes the text to WelrevelDataFileWriter.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.Welrevel.Libs.Nx
{
	public class SignalColorInfoWriter
	{
		private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
		private ListItem.SignalColorSettingViewModel _viewModel;

		public SignalColorInfoWriter(ListItem.SignalColorSettingViewModel vm)
		{
			_viewModel = vm;
		}

		public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest => _myMessageWindowRequest;

		public void WriteSignalColorInfo(FilePath filePath)
		{
			SignalColorFileInfo fileInfo = null;
			// Only a USER illuminant carries the GUID of the selected user illuminant, and every
			// other illuminant passes null. In both branches the parameter count comes from the
			// collection itself.
			if (_viewModel.SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
			{
				fileInfo = new SignalColorFileInfo(_viewModel.SignalColorParameterCollection, _viewModel.Name, 
					_viewModel.SelectedObserverItem.Value.Value, _viewModel.SelectedIlluminantItem.Value.Value, 
					_viewModel.SignalColorParameterCollection.Parameters.Count, _viewModel.SelectedUserIlluminantItem.Value.Value.GUID);
			}
			else
			{
				fileInfo = new SignalColorFileInfo(_viewModel.SignalColorParameterCollection, _viewModel.Name, 
					_viewModel.SelectedObserverItem.Value.Value, _viewModel.SelectedIlluminantItem.Value.Value, 
					_viewModel.SignalColorParameterCollection.Parameters.Count, null);
			}

			var dtoObj = fileInfo.ToDTO();

			var serializer = new JsonSerializer<Core.DTO.ISignalColorFileInfoDTO>();
			var dtoData = serializer.Serialize(dtoObj);

			// Every exception from the write is caught and shown as an error message, so the
			// caller cannot tell whether the file was written.
			try
			{
				var writer = new WelrevelDataFileWriter();
				writer.Write(filePath, dtoData, false);
			}
			catch (FileLockApplicationException doubleBootEx)
			{
				RaiseError(doubleBootEx.Message, "FirstLaunch.Title.CanNotStartApplication");
			}
			catch (Exception ex)
			{
				RaiseError(ex.Message, "FirstLaunch.Title.CanNotStartApplication");
			}
		}

		/// <summary>
		/// An empty title is replaced by the localized default title. The message is raised at high
		/// level with OK as the button and the default.
		/// </summary>
		private void RaiseError(string message, string title = "")
		{
			if (title == "")
			{
				title = TheGlobalization.Default.T(Properties.Resources.ERR_TITLE_WELREVEL_NOT_EXEC_SOMETHING);
			}
			this.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message, title, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High));
		}
	}
}
