using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Auto or manual setting.
    /// </summary>
    /// <typeparam name="T">type of property</typeparam>
    public class HtAutoOrManual<T> : BindableBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtAutoOrManual{T}"/> class.
        /// </summary>
        /// <param name="u">The u.</param>
        public HtAutoOrManual(Adjuster u)
        {
            // The adjuster is called once here, so it must already be able to return a value while
            // the constructor runs. The later Update calls it again.
            _updater = u;
            Auto = false;
            // Manual and auto values both start from the same adjuster result. With Auto false,
            // Value then equals ManualValue.
            ManualValue = AutoValue = _updater();
        }

        /// <summary>
        /// Initializes a new Instance of <see cref="HtAutoOrManual{T}"/> class.
        /// </summary>
        /// <param name="auto">set auto or manual</param>
        /// <param name="manualValue">value in manual mode</param>
        /// <param name="autoValue">value in auto mode</param>
        public HtAutoOrManual(bool auto, T manualValue, T autoValue)
        {
            // This constructor writes the fields directly and sends no change notifications. It
            // keeps no adjuster, so Update on an instance built this way has nothing to call.
            _auto = auto;
            _manualValue = manualValue;
            _autoValue = autoValue;
            // _value is computed here from the stored mode and values, so Value is correct at once.
            _value = Calc();
        }

        #endregion

        #region Read-only Property

        /// <summary>
        /// auto (true) or manual (false)
        /// </summary>
        public bool Auto
        {
            get => _auto;
            set
            {
                // The change check runs before SetProperty, so assigning the current mode does not
                // recompute Value.
                if (_auto != value)
                {
                    SetProperty(ref _auto, value);
                    // Value is recomputed after the mode flag is stored, so Calc reads the new
                    // mode.
                    Value = Calc();
                }
            }
        }

        /// <summary>
        /// value in manual mode
        /// </summary>
        public T ManualValue
        {
            get => _manualValue;
            set
            {
                SetProperty(ref _manualValue, value);
                // Value is recomputed on every assignment, even in auto mode, where the result is
                // just AutoValue again.
                Value = Calc();
            }
        }

        /// <summary>
        /// value auto mode
        /// </summary>
        public T AutoValue
        {
            get => _autoValue;
            set
            {
                SetProperty(ref _autoValue, value);
                Value = Calc();
            }
        }

        /// <summary>
        /// value
        /// </summary>
        public T Value
        {
            get => _value;
            private set
            {
                SetProperty(ref _value, value);
            }
        }

        #endregion

        #region Static Method

        /// <summary>
        /// Create an instance from DTO.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is null.</exception>
        /// <returns>Instance of this class</returns>
        public static HtAutoOrManual<T> FromDTO(IHtAutoOrManualDTO<T> dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // Only version 1 is understood; any other version throws NotImplementedException
            // rather than InvalidReadDataApplicationException.
            return (dto.Version == 1) ? FromDTO_V1(dto) : throw new NotImplementedException();
        }

        /// <summary>
        /// Create an instance from DTO. Interpret DTO as version 1.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is not null but broken.</exception>
        /// <returns>Instance of this class</returns>
        private static HtAutoOrManual<T> FromDTO_V1(IHtAutoOrManualDTO<T> dto)
        {
            // The version number alone is not enough: the object must also be the concrete V1
            // class, or reading fails.
            if (!(dto is HtAutoOrManualDTO_V1<T> htAutoOrManualDTO))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            return new HtAutoOrManual<T>(htAutoOrManualDTO.IsAuto, htAutoOrManualDTO.ManualValue, htAutoOrManualDTO.AutoValue);
        }

        #endregion

        #region Method

        /// <summary>
        /// Calculates final result.
        /// </summary>
        /// <returns>final value</returns>
        private T Calc()
        {
            return Auto ? AutoValue : ManualValue;
        }

        /// <summary>
        /// In auto mode, update value.
        /// </summary>
        public void Update()
        {
            // Update needs the adjuster given to the first constructor; instances built from
            // stored values have none.
            AutoValue = _updater();
        }

        /// <summary>
        /// Copy value from another instance.
        /// </summary>
        /// <param name="from">copy value from this</param>
        public void CopyFrom(HtAutoOrManual<T> from)
        {
            // Setting Auto first means Value is briefly computed from this instance's old manual
            // or auto value before the copied values arrive. Each step raises its own change
            // notifications.
            Auto = from.Auto;
            ManualValue = from.ManualValue;
            AutoValue = from.AutoValue;
        }

        /// <summary>
        /// Writes a version 1 DTO holding the mode and both values; Value itself is not stored,
        /// since it can be derived.
        /// </summary>
        public IHtAutoOrManualDTO<T> ToDTO()
        {
            return new HtAutoOrManualDTO_V1<T>(Auto, ManualValue, AutoValue);
        }

        #endregion

        /// <summary>
        /// A function to provide AutoValue.
        /// </summary>
        /// <returns>AutoValue</returns>
        public delegate T Adjuster();

        private Adjuster _updater = null;
        private bool _auto;
        private T _manualValue;
        private T _autoValue;
        private T _value;
    }
}
