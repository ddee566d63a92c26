/*
 * Lets an object announce a progress-bar type change, passing a MultipleProgressRequest as the
 * event argument.
 */
using DradeVio.Welrevel.Libs.Runtime.Request;
using Prism.Mvvm;
using System;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Runtime
{
	public interface IBarTypeChanged
	{
		/// <summary>
		/// バーのタイプを変更
		/// </summary>
		event EventHandler<MultipleProgressRequest> BarTypeChangedEventHandler;
	}
}
