/*
 * Holds the constants and small types used by the sample-dispersion tolerance model. EquationSet
 * is a bindable holder whose three parametric numbers notify on change. ParametricValues is the
 * plain result that the model's Calculate...ParametoricFromTolerance methods return. CellType
 * selects which tolerance CalculateTolerance computes. The outer class keeps no state and only
 * serves as a container for these nested members.
 */
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.Properties;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class AutoToleranceSettingBySampleDispersionDefinision
    {
        /// <summary>
        /// Being const, these values are copied into calling assemblies at compile time, so
        /// changing one needs those callers rebuilt.
        /// </summary>
        public const double NoCalResultNum = 1000;
        public const double MinParametricValue = 0.01;

        public AutoToleranceSettingBySampleDispersionDefinision()
        {
        }

        /// <summary>
        /// SetProperty raises PropertyChanged only when the new value differs from the stored one;
        /// ListItem and Equation are plain auto-properties and raise no notification when they
        /// change.
        /// </summary>
        public class EquationSet : BindableBase
        {
            private double _equationParametricL;
            private double _equationParametricC;
            private double _equationParametricH;

            public IListItem ListItem { get; set; }

            public string Equation { get; set; }

            public double EquationParametricL
            {
                get => _equationParametricL;
                set
                {
                    SetProperty(ref _equationParametricL, value);
                }
            }

            public double EquationParametricC
            {
                get => _equationParametricC;
                set
                {
                    SetProperty(ref _equationParametricC, value);
                }
            }

            public double EquationParametricH
            {
                get => _equationParametricH;
                set
                {
                    SetProperty(ref _equationParametricH, value);
                }
            }

            public EquationSet()
            {
            }
        }

        /// <summary>
        /// Unlike EquationSet it raises no change notifications, so binding to it directly will not
        /// refresh on later edits.
        /// </summary>
        public class ParametricValues
        {
            public double L { get; set; }
            public double C { get; set; }
            public double H { get; set; }

            public ParametricValues()
            {
            }
        }

        /// <summary>
        /// Passed to CalculateTolerance, which uses Norm when the caller gives no value.
        /// </summary>
        public enum CellType
        {
            /// <summary>
            /// 個体差による誤差
            /// 多角度の場合のみ使用
            /// </summary>
            Norm,

            /// <summary>
            /// 全体誤差 正の方向
            /// </summary>
            Upper,

            /// <summary>
            /// 全体誤差 負の方向
            /// </summary>
            Lower,
        }
    }
}
