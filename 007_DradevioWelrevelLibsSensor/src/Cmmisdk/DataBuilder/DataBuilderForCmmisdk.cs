/*
 * Stores a CMMISDK target-property-all value through a chainable setter and hands it back to
 * derived classes through a protected getter. PropertyAll must be called before GetPropertyAll, or
 * the getter returns the field's default value.
 */
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;


namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder
{
    /// <summary>
    /// DataBuilder for CMMISDK.
    /// </summary>
    public class DataBuilderForCmmisdk
    {
        #region -------------------- Private Field ---------------------

        /// <summary>
        /// Stays at its default until PropertyAll is called, and each later call replaces the
        /// stored value.
        /// </summary>
        CMMISDK_TargetPropertyAll _propertyAll;

        #endregion --------------------------------------------------------


        #region ------------------------ ctor --------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataBuilderForCmmisdk()
        {

        }

        #endregion --------------------------------------------------------


        #region ------------------- Public method ----------------------

        /// <summary>
        /// Set all-property.
        /// </summary>
        /// <param name="propertyAll">all-property.</param>
        /// <returns>Myself.</returns>
        public DataBuilderForCmmisdk PropertyAll(CMMISDK_TargetPropertyAll propertyAll)
        {
            this._propertyAll = propertyAll;
            // Returning this lets a caller chain further builder calls on the same instance.
            return this;
        }
        #endregion ------------------------------------------------------------------
        
        #region ----------------- Protected method ------------------------

        /// <summary>
        /// Get AllProperty.
        /// </summary>
        /// <returns>AllProperty.</returns>
        protected CMMISDK_TargetPropertyAll GetPropertyAll()
        {
            // Returns whatever the last PropertyAll call stored, without checking that a call was
            // made.
            return this._propertyAll;
        }
        #endregion ------------------------------------------------------------------
    }
}
