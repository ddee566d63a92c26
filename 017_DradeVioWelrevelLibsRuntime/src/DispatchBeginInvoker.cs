/*
 * Holds one Action delegate behind the Action property; the class only stores and returns it, and
 * the field stays null until the setter is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// Prismでコマンドを登録する際にUI Threadで動作する必要があるがActionクラスにDispatcher.BeginInvokeを
    /// 実行させると、デリケートを渡す事ができない。
    /// よって渡すデリケートでDispatcher.BeginInvokeを呼び出す仕組み。
    /// </summary>
    public class DispatchBeginInvoker
    {
        /// <summary>
        /// 実行するActionクラス
        /// </summary>
        private Action at;
        public Action Action
        {
            get { return this.at; }
            set { this.at = value; }
        }

    }
}
