/*
 * Loads signal color settings from one of two formats chosen by file extension. One is a JSON data
 * file read back through its DTO; the other is a line-based text format parsed by column.
 * Unparseable content becomes an application exception with a localized data-broken message, and
 * an unknown extension gets an unsupported-type message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx
{
	public class SignalColorResultDataImporter
	{
		private ListItem.SignalColorSettingViewModel _signalColorSettingViewModel;
		public SignalColorResultDataImporter(ListItem.SignalColorSettingViewModel viewModel)
		{
			_signalColorSettingViewModel = viewModel;
		}

		public SignalColorFileInfo ReadResultData(string filepath)
		{
			var extension = Path.GetExtension(filepath);
			// The match is exact and case-sensitive, and includes the leading dot that
			// Path.GetExtension returns.
			switch (extension)
			{
				case Properties.Resources.NX_SIGNALCOLOR:
					return ReadNXSignalColorInfo(filepath);
				case Properties.Resources.WELREVEL_SIGNALCOLOR:
					return ReadWelrevelSignalColorFileInfo(filepath);
			}
			throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_FILE_HAS_UNSUPPORTED_TYPE), "");
		}

		private SignalColorFileInfo ReadWelrevelSignalColorFileInfo(string filepath)
		{
			// File-lock errors are rethrown with the same message, so callers can still tell them
			// apart. Application and JSON errors become a data-broken error, and any other
			// exception is logged and rethrown unchanged.
			try
			{
				var serializer = new JsonSerializer<Core.DTO.ISignalColorFileInfoDTO>();
				var text = new WelrevelDataFileReader().Read(filepath, false, false);
				return SignalColorFileInfo.FromDTO(serializer.Deserialize(text));
			}
			catch (FileLockApplicationException ex)
			{
				TheLogger.Error(ex.Message);
				throw new FileLockApplicationException(ex.Message, "");
			}
			catch (WelrevelApplicationException ex)
			{
				TheLogger.Error(ex.Message);
				throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_DATA_BROKEN), "");
			}
			catch (JsonException ex)
			{
				TheLogger.Error(ex.Message);
				throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_DATA_BROKEN), "");
			}
			catch (Exception ex)
			{
				TheLogger.Error(ex.Message);
				throw;
			}
		}
		
		/// <summary>
		/// The first line is skipped, the second line holds the name, the third holds the parameter
		/// count, and one line follows for each parameter. The result always has an unknown
		/// observer and no illuminant.
		/// </summary>
		private SignalColorFileInfo ReadNXSignalColorInfo(string filepath)
		{
			var observationCondition = ObservationConditionItem.DefaultObservationConditionItem;

			string name = "";
			SignalColorParameterCollection collection;
			int numOfLED = 0;
			using (StreamReader sr = new StreamReader(filepath))
			{
				sr.ReadLine();
				name = sr.ReadLine();
				numOfLED = ReadNumOfParameter(sr);
				collection = ReadSignalColorParameter(sr, numOfLED);
			}
			return new SignalColorFileInfo(collection, name, ObserverEnum.Unknown, IlluminantEnum.NONE, numOfLED, null);
		}

		private int ReadNumOfParameter(StreamReader sr)
		{
			// A non-integer count line is reported as broken data. A zero or negative count gives
			// an empty collection.
			if (int.TryParse(sr.ReadLine(), out var num))
			{
				return num;
			}
			else
			{
				throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_DATA_BROKEN), "");
			}
		}

		private SignalColorParameterCollection ReadSignalColorParameter(StreamReader sr, int num)
		{
			var parameters = new List<SignalColorParameter>();
			for (int i = 0; i < num; ++i)
			{
				double led_current, led_t, led_c;
				led_c = 0.0d;

				// Splitting on single spaces keeps an empty token for each repeated space, so
				// positions act as fixed columns: index 2 is the current, 5 is led_t and 8 is
				// led_c. For "a b 12.5 c d 3 e f 0.8" this gives 12.5, 3 and 0.8.
				var values = sr.ReadLine().Split(' ');
				// The invariant culture reads the dot as the decimal point whatever the user's
				// locale.
				if (double.TryParse(values[2], NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
				{
					led_current = value;
				}
				else
				{
					TheLogger.Error(Properties.Resources.ERR_MSG_DATA_BROKEN);
					throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_DATA_BROKEN), "");
				}

				if (double.TryParse(values[5], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
				{
					led_t = value;
				}
				else
				{
					TheLogger.Error(Properties.Resources.ERR_MSG_DATA_BROKEN);
					throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_DATA_BROKEN), "");
				}

				// When token 8 is empty, token 10 is used only if it exists and parses. Otherwise
				// led_c stays 0.0.
				if (values[8] != "")
				{
					if (double.TryParse(values[8], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
					{
						led_c = value;
					}
					else
					{
						TheLogger.Error(Properties.Resources.ERR_MSG_DATA_BROKEN);
						throw new WelrevelApplicationException(TheGlobalization.Default.T(Properties.Resources.ERR_MSG_DATA_BROKEN), "");
					}
				}
				else if (values[8] == "" && values.Length > 10 && double.TryParse(values[10], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
				{
					led_c = value;
				}

				var parameter = new SignalColorParameter(led_current, led_t, led_c);
				parameters.Add(parameter);
			}

			return new SignalColorParameterCollection(parameters);
		}
	}
}
