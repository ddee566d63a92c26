/*
 * Exposes one event whose DispatchBeginInvoker argument carries work that a subscriber is to run
 * through the dispatcher's BeginInvoke.
 */
using DradeVio.Welrevel.Libs.Runtime.Request;
using Prism.Mvvm;
using System;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Runtime
{
    public interface IDispatchBeginInvoke
    {
        /// <summary>
        /// Dispatcher.BeginInvokeでコールバックしたいときに利用するイベントハンドラ
        /// </summary>
        event EventHandler<DispatchBeginInvoker> DispatchBeginInvokeHandler;
    }
}
