/*
 * Pairs two events for a progress bar: one carries the progress value as a double, and the other
 * signals closing with no data.
 */
using DradeVio.Welrevel.Libs.Runtime.Request;
using Prism.Mvvm;
using System;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Runtime
{
	public interface IProgressChanged
	{
        /// <summary>
        /// プログレスバーを表示します
        /// </summary>
		event EventHandler<double> ProgressChangedEventHandler;

        /// <summary>
        /// プログレスバーを閉じます
        /// </summary>
        event EventHandler ProgressCancelCloseEventHandler;
	}
}
