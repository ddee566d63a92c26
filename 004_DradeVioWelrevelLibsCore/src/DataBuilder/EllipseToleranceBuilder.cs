/*
 * Collects an ellipse axis-length item and a warning item and turns them into an EllipseTolerance,
 * handed to IToleranceBuilder callers as an ITolerance. Both start as their Disabled values, so a
 * builder whose properties are never set still builds a tolerance from those disabled items.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class EllipseToleranceBuilder : IToleranceBuilder
    {
        /// <summary>
        /// Backing fields with no checks in the setters, so null can be stored here and is looked
        /// for only when building.
        /// </summary>
        private ToleranceEllipseItem _axisLength;
        private ToleranceWarningItem _warning;

        public EllipseToleranceBuilder()
        {
            this.AxisLength = ToleranceEllipseItem.Disabled();
            this.Warning = ToleranceWarningItem.Disabled();
        }

        public ToleranceEllipseItem AxisLength
        {
            get
            {
                return this._axisLength;
            }

            set
            {
                this._axisLength = value;
            }
        }

        public ToleranceWarningItem Warning
        {
            get
            {
                return this._warning;
            }

            set
            {
                this._warning = value;
            }
        }


        /// <summary>
        /// IToleranceBuilder entry point; it returns exactly what BuildTolerance makes, so call
        /// BuildTolerance directly when the concrete EllipseTolerance type is needed.
        /// </summary>
        public ITolerance Build()
        {
            return this.BuildTolerance();
        }

        public EllipseTolerance BuildTolerance()
        {
            // The null checks go to WelrevelAssert.Assert with fixed message arguments; since the
            // setters accept null, this is the only place a missing item is checked.
            Infrastructure.WelrevelAssert.Assert(this.AxisLength != null, FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("魕濚濌濆潘奚奚濞涛涚滘涀澔滘濜濘漸涔濌渰濊栭棍旻族旔旆旉旆旂旃旅族", 3071322448), FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("魕濚濌濆潘奚奚濞涛涚滘涀澔滘濜濘漸涔濌渰濊栭棍棡是施暉替棜暒曚是旽旂旷旉旾施旿暐曚曃旟旤晛旸晙旤旷昆晛早改昱昗晛旽旆暽是旹旾棳旽旆棄昩早昀星改晚是昹晨早旸旾棳棚暉暀晄晙昇是旷星昘是昝改早昀星改昔晛昚昃日晊曌晛是旿星昘棄昩早昀星改晚是昹晨早旸旾棳棚暉暀晄晙昇是旷星改族", 3071322448), 23);
            Infrastructure.WelrevelAssert.Assert(this.Warning != null, FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("魕濚濌濆潘奚奚濞涛涚滘涀澔滘濜濘漸涔濌渰濊栭棍旻族旔旆旉旆旂旃旅族", 3071322448), FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("魕濚濌濆潘奚奚濞涛涚滘涀澔滘濜濘漸涔濌渰濊栭棍棡是施暉替棜暒曚是旽旂旷旉旾施旿暐曚曃旟旤晛旸晙旤旷昆晛早改昱昗晛旽旆暽是旹旾棳旽旆棄昩早昀星改晚是昹晨早旸旾棳棚暉暀晄晙昇是旷星昘是昝改早昀星改昔晛昚昃日晊曌晛是旿星昘棄昩早昀星改晚是昹晨早旸旾棳棚暉暀晄晙昇是旷星改族", 3071322448), 24);
            return new EllipseTolerance(this.AxisLength, this.Warning);
        }
    }
}
