/*
 * Carries parametric coefficients, a colour-difference equation and a read-only flag to whatever
 * handles the request, and brings an answer back through the nested Response held in Res. The
 * constructor stores the three inputs and attaches a fresh Response, so Res is not null right
 * after construction. That Response starts with null coefficients and DialogResult false. A caller
 * sees anything else only if the handling code sets those members or replaces Res.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// パラメトリック係数設定ダイアログ
    /// </summary>
    public class ParametricCoefficientSettingDialogRequest : IWelrevelRequest
    {
        #region Properties

        private LegacyParametricCoefficientCollection parametricCoefficients;
        public LegacyParametricCoefficientCollection ParametricCoefficients
        {
            get
            {
                return parametricCoefficients;
            }
            set
            {
                parametricCoefficients = value;
            }
        }
        /// <summary>
        /// Colour-difference equation that goes with the coefficients; it is set only through the
        /// constructor or this setter.
        /// </summary>
        private SensorColorDifferenceEnum equation;
        public SensorColorDifferenceEnum Equation
        {
            get
            {
                return equation;
            }
            set
            {
                equation = value;
            }
        }
        /// <summary>
        /// Flag passed through from the constructor; this class stores it and applies no read-only
        /// behaviour itself.
        /// </summary>
        private bool isReadOnly;
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            }
        }

        /// <summary>
        /// Answer half of the request; the handling code writes coefficients and a result here,
        /// separate from the request's own ParametricCoefficients.
        /// </summary>
        public class Response
        {
            /// <summary>
            /// Chains to the one-argument constructor with null, so a default Response has no
            /// coefficients and DialogResult false.
            /// </summary>
            public Response() : this(null)
            {
            }

            public Response(LegacyParametricCoefficientCollection parametricCoefficients)
            {
                this.ParametricCoefficients = parametricCoefficients;
                // Starts false, so a Response nobody writes to keeps reporting false.
                this.DialogResult = false;
            }

            private LegacyParametricCoefficientCollection parametricCoefficients;
            public LegacyParametricCoefficientCollection ParametricCoefficients
            {
                get
                {
                    return parametricCoefficients;
                }
                set
                {
                    parametricCoefficients = value;
                }
            }

            private bool dialogResult;
            public bool DialogResult
            {
                get
                {
                    return dialogResult;
                }
                set
                {
                    dialogResult = value;
                }
            }
        }

        /// <summary>
        /// Filled with a new Response by the request constructor, but the public setter lets it be
        /// replaced, including with null.
        /// </summary>
        private Response res;
        public Response Res
        {
            get
            {
                return res;
            }
            set
            {
                res = value;
            }
        }
        #endregion

        public ParametricCoefficientSettingDialogRequest(LegacyParametricCoefficientCollection parametricCoefficients, SensorColorDifferenceEnum equation, bool isReadOnly)
        {
            this.ParametricCoefficients = parametricCoefficients;
            this.Equation = equation;
            this.IsReadOnly = isReadOnly;
            // Created here rather than on demand, so readers of Res do not need a null check
            // unless something later assigns null.
            this.Res = new Response();
        }
    }
}
