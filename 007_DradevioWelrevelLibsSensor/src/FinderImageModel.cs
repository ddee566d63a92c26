/*
 * Wraps a sensor and an optional camera SDK to open and close a finder, stream preview frames, and
 * expose brightness, scale and pointer LED controls. Each call decides whether to use the SDK by
 * reading Sensor.Capability.ExternalCamera, so a sensor must be set first. Without the SDK,
 * StartPreview runs a producer loop that keeps calling Sensor.GetFinderImage and a reader loop
 * that polls Sensor.FinderImage. With the SDK, frames arrive through an SDK event, are cropped to
 * a square, and a background loop checks the connection every second. Both paths raise
 * PreviewFinderImageEventHandler, and StopPreview cancels the shared token sources.
 */
using DradeVio.Welrevel.Libs.Camera;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace DradeVio.Welrevel.Libs.Sensor
{
	public class FinderImageModel : IDisposable
	{
		#region constructor
		public FinderImageModel() : this(null) { }
		public FinderImageModel(ISensor sensor) : this(sensor, null) { }
		/// <summary>
		/// cameraSdk may be null. Most members touch it only after IsUseCameraSdk returns true, but
		/// GetMinimumBrightness and GetMaximumBrightness call it directly.
		/// </summary>
		public FinderImageModel (ISensor sensor, ICameraSdk cameraSdk)
		{
			Sensor = sensor;
			_cameraSdk = cameraSdk;
		}
		#endregion
		#region event
		public event EventHandler<Bitmap> PreviewFinderImageEventHandler;
		#endregion
		#region private_member
		private ICameraSdk _cameraSdk = null;
		private Bitmap _snapshotFinderImage = null;
		/// <summary>
		/// StartPreview sets this to true and StopPreview sets it to false; while it is false,
		/// PreviewBitmap drops frames from the SDK.
		/// </summary>
		private bool _availablePreviewBitmap = false;
		/// <summary>
		/// Cancels the producer loop in GetFinderImageAsync.
		/// </summary>
		private CancellationTokenSource _ctsCreateImage = null;
		/// <summary>
		/// Cancels the reader loop, or the SDK connection monitor in GetFinderImage. Both sources
		/// are replaced with new instances on each StartPreview.
		/// </summary>
		private CancellationTokenSource _ctsGetImage = null;
		#endregion
		#region public_member
		public ISensor Sensor { get; private set; } = null;
		public bool IsMeasurementImageSaved { get; set; } = false;
		public Bitmap PreviewFinderImage { get; private set; } = null;
		/// <summary>
		/// With the SDK, every read asks the SDK for a new snapshot and ignores the backing field,
		/// and the setter clears the field instead of storing the value.
		/// </summary>
		public Bitmap SnapshotFinderImage
		{
			get
			{
				if (!IsUseCameraSdk())
				{
					return _snapshotFinderImage;
				}
				object snapshot;
				_cameraSdk.GetSnapshot(out snapshot);
				// A direct cast, so a non-Bitmap snapshot throws InvalidCastException, while null
				// passes through.
				return (Bitmap)snapshot;
			}
			private set
			{
				if (!IsUseCameraSdk())
				{
					_snapshotFinderImage = value;
					return;
				}
				_snapshotFinderImage = null;
			}
		}
		public Bitmap MeasuredFinderImage { get; private set; } = null;
		#endregion
		#region public_function
		public void Dispose() { }
		public void OpenFinder()
		{
			if (IsUseCameraSdk())
			{
				_cameraSdk.Open();
			}
			Sensor.OpenFinder();
		}
		public void CloseFinder()
		{
			if (IsUseCameraSdk())
			{
				// Disposes the SDK, as the counterpart of Open in OpenFinder, before closing the
				// sensor.
				_cameraSdk.Dispose();
			}
			Sensor.CloseFinder();
		}
		/// <summary>
		/// A failure to get a frame is swallowed so the producer loop simply tries again; any other
		/// exception propagates to GetFinderImageAsync.
		/// </summary>
		public void GetFinderImageFromSensor()
		{
			try
			{
				Sensor.GetFinderImage();
			}
			catch (UnableGetFinderImageSensorException)
			{
				return;
			}
		}
		public bool IsUseCameraSdk()
		{
			return Sensor.Capability.ExternalCamera;
		}
		public int GetMinimumBrightness()
		{
			return _cameraSdk.GetMinimumBrightness();
		}
		public int GetMaximumBrightness()
		{
			return _cameraSdk.GetMaximumBrightness();
		}
		public int GetBrightness()
		{
			// Without the SDK, brightness reads as 0 and SetBrightness does nothing; scale behaves
			// the same way with 0.0.
			if (!IsUseCameraSdk())
			{
				return 0;
			}
			int brightness;
			_cameraSdk.GetBrightness(out brightness);
			return brightness;
		}
		public void SetBrightness(int brightness)
		{
			if (!IsUseCameraSdk())
			{
				return;
			}
			_cameraSdk.SetBrightness(brightness);
		}
		public double GetScale()
		{
			if (!IsUseCameraSdk())
			{
				return 0.0;
			}
			double scale;
			_cameraSdk.GetScale(out scale);
			return scale;
		}
		public void SetScale(double scale)
		{
			if (!IsUseCameraSdk())
			{
				return;
			}
			_cameraSdk.SetScale(scale);
		}
		/// <summary>
		/// An imageAcquisitionsCount of -1 means no limit. The returned task completes when the
		/// producer loop ends, or, with the SDK, when the connection monitor is cancelled or
		/// throws.
		/// </summary>
		public async Task StartPreview(int drawingUpdateIntervalMsec, int imageAcquisitionsCount = -1)
		{
			SetAvailablePreviewBitmap(true);
			if (!IsUseCameraSdk())
			{
				await GetFinderImageAsync(drawingUpdateIntervalMsec, imageAcquisitionsCount);
				return;
			}
			// StopPreview unsubscribes with a new delegate for the same method and target, which
			// removes this one because delegates with equal target and method compare equal.
			_cameraSdk.PreviewBitmapEventHander += new EventHandler<object>(PreviewBitmap);
			_cameraSdk.StartTransfer();
			_ctsGetImage = new CancellationTokenSource();
			await Task.Run(new Action(GetFinderImage), _ctsGetImage.Token);
		}
		public void StopPreview()
		{
			SetAvailablePreviewBitmap(false);
			// Null-conditional, so calling StopPreview before any StartPreview is harmless.
			_ctsGetImage?.Cancel();
			_ctsCreateImage?.Cancel();
			if (_cameraSdk != null)
			{
				_cameraSdk.StopTransfer();
				_cameraSdk.PreviewBitmapEventHander -= new EventHandler<object>(PreviewBitmap);
			}
		}
		public bool IsShowMeasurementPosition()
		{
			ISensorPointerLed sensorPointerLed = Sensor as ISensorPointerLed;
			return sensorPointerLed != null && !sensorPointerLed.CanPointerLedOn();
		}
		public string GetMeasurementPositionLabel()
		{
			ISensorPointerLed sensorPointerLed = Sensor as ISensorPointerLed;
			if (sensorPointerLed == null)
			{
				return string.Empty;
			}
			// The key passed to TheGlobalization.Default.T depends on whether the pointer LED is
			// currently on.
			string s = sensorPointerLed.GetPointerLedStatus() ? "#026046" : "#026045";
			return TheGlobalization.Default.T(s);
		}
		public void ExecuteMeasurementPosition()
		{
			ISensorPointerLed sensorPointerLed = Sensor as ISensorPointerLed;
			if (sensorPointerLed == null)
			{
				return;
			}
			bool pointerLed;
			bool isTurnOnLedDocument;
			sensorPointerLed.GetCurrentDocumentPointerLedStatus(out pointerLed, out isTurnOnLedDocument);
			// Toggles the pointer LED. When turning it off, TurnOnLed runs if the current document
			// wants its LED on.
			if (sensorPointerLed.GetPointerLedStatus())
			{
				sensorPointerLed.SetPointerLedOff();
				if (isTurnOnLedDocument)
				{
					sensorPointerLed.TurnOnLed();
					return;
				}
			}
			else
			{
				sensorPointerLed.SetPointerLedOn();
			}
		}
		public bool IsNecessaryAutoLedOff()
		{
			ISensorPointerLed sensorPointerLed = Sensor as ISensorPointerLed;
			// True only for a sensor that supports a pointer LED and is not in a temporary
			// measurement area.
			return !(sensorPointerLed == null) && !sensorPointerLed.IsTemporaryMeasurementArea();
		}
		public bool IsPointerLedOn()
		{
			ISensorPointerLed sensorPointerLed = Sensor as ISensorPointerLed;
			return sensorPointerLed != null && sensorPointerLed.GetPointerLedStatus();
		}
		public bool IsUsePointerLed()
		{
			return Sensor is ISensorPointerLed;
		}
		public void SetAvailablePreviewBitmap(bool availablePreviewBitmap)
		{
			_availablePreviewBitmap = availablePreviewBitmap;
		}
		#endregion
		#region private_function
		private void PreviewBitmap(object source, object b)
		{
			if (!_availablePreviewBitmap)
			{
				return;
			}
			Bitmap bitmap = b as Bitmap;
			if (bitmap == null)
			{
				return;
			}
			// The cropped copy is stored before the event is raised, so PreviewFinderImage always
			// holds the last delivered frame.
			PreviewFinderImage = TrimSquare(bitmap);
			EventHandler<Bitmap> previewFinderImageEventHandler = PreviewFinderImageEventHandler;
			if (previewFinderImageEventHandler == null)
			{
				return;
			}
			previewFinderImageEventHandler(this, PreviewFinderImage);
		}
		private async Task<bool> GetFinderImageAsync(int intervalMsec, int imageAcquisitionsCount)
		{
			_ctsCreateImage = new CancellationTokenSource();
			_ctsGetImage = new CancellationTokenSource();
			int counter = 0;
			// Reader loop, started without being awaited: it polls Sensor.FinderImage every
			// interval and counts only non-null frames. When imageAcquisitionsCount (other than
			// -1) is reached, it cancels its own token and the producer's.
			Task.Run(delegate ()
			{
				while (!_ctsGetImage.Token.IsCancellationRequested)
				{
					// For example, with a count of 3, after the third non-null frame the counter
					// is 3, so both loops are cancelled.
					if (imageAcquisitionsCount != -1 && imageAcquisitionsCount <= counter)
					{
						_ctsCreateImage.Cancel();
						_ctsGetImage.Cancel();
						break;
					}
					Bitmap finderImage = Sensor.FinderImage;
					if (finderImage != null)
					{
						PreviewFinderImage = finderImage;
						SnapshotFinderImage = PreviewFinderImage;
						EventHandler<Bitmap> previewFinderImageEventHandler = PreviewFinderImageEventHandler;
						if (previewFinderImageEventHandler != null)
						{
							previewFinderImageEventHandler(this, PreviewFinderImage);
						}
						counter++;
					}
					// Polls once per interval, whether or not a frame arrived.
					Thread.Sleep(intervalMsec);
				}
				return true;
			}, _ctsGetImage.Token);
			// Producer loop, which is the only task awaited. It ends only when _ctsCreateImage is
			// cancelled, so reaching the acquisition count stops both the reader and this loop.
			return await Task.Run(delegate ()
			{
				while (!_ctsCreateImage.Token.IsCancellationRequested)
				{
					try
					{
						GetFinderImageFromSensor();
					}
					catch (CameraSensorException)
					{
						// Camera errors are retried immediately, with no delay.
						continue;
					}
					catch (NoConnectSensorException)
					{
						// A lost connection stops both loops, then rethrows so the awaited
						// StartPreview task faults.
						_ctsCreateImage.Cancel();
						_ctsGetImage.Cancel();
						throw;
					}
				}
				return true;
			}, _ctsCreateImage.Token);
		}
		/// <summary>
		/// Crops the centre square. For example, 640x480 gives offsetX (640-480)/2 = 80, which
		/// copies columns 80 to 559 into a 480x480 bitmap, and 480x640 gives offsetY 80. A square
		/// source is returned as is, not copied.
		/// </summary>
		private Bitmap TrimSquare(Bitmap source)
		{
			int width = source.Width;
			int height = source.Height;
			int offsetX = 0;
			int offsetY = 0;
			if (width > height)
			{
				offsetX = (width - height) / 2;
				width = height;
			}
			else
			{
				if (width >= height)
				{
					return source;
				}
				offsetY = (height - width) / 2;
				height = width;
			}
			Bitmap bitmap = new Bitmap(width, height);
			Graphics graphics = Graphics.FromImage(bitmap);
			Rectangle srcRect = new Rectangle(offsetX, offsetY, width, height);
			Rectangle destRect = new Rectangle(0, 0, width, height);
			graphics.DrawImage(source, destRect, srcRect, GraphicsUnit.Pixel);
			graphics.Dispose();
			return bitmap;
		}
		public void SetSimulatedPointer(bool enable, bool frameEnable)
		{
			// Does nothing when no sensor is set.
			Sensor?.SetPointerEnable(enable, frameEnable);
		}
		private void GetFinderImage()
		{
			bool isConnected = false;
			// Checks the SDK connection once per second until StopPreview cancels. On disconnect
			// it cancels and throws the SDK's last exception, which faults the StartPreview task.
			while (!_ctsGetImage.Token.IsCancellationRequested)
			{
				_cameraSdk.IsConnect(out isConnected);
				if (!isConnected)
				{
					_ctsGetImage.Cancel();
					throw _cameraSdk.GetLastException();
				}
				Thread.Sleep(1000);
			}
		}
		#endregion
	}
}
