/*
 * Fluent builder for one ColorHaze measurement. A haze type and a value are set by chained calls,
 * then Build hands the builder itself to the ColorHaze constructor.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class HazeBuilder : MeasuredDataComponentBuilder
    {
        /// <summary>
        /// Left null until set, which is what the HasValue checks in Build test; a zero value is a
        /// set value.
        /// </summary>
        ColorHaze.HazeTypeEnum? _hazeType;
        double? _value;

        public HazeBuilder(DataAttribute at) : base(at)
        {
        }

        /// <summary>
        /// These getters read Nullable&lt;T&gt;.Value, so calling them before HazeType or Value
        /// throws InvalidOperationException.
        /// </summary>
        public ColorHaze.HazeTypeEnum HazeType_ { get { return this._hazeType.Value; } }
        public double Value_ { get { return this._value.Value; } }

        /// <summary>
        /// Setters replace any earlier value and return this for chaining.
        /// </summary>
        public HazeBuilder HazeType(ColorHaze.HazeTypeEnum htype) { this._hazeType = htype; return this; }
        public HazeBuilder Value(double v) { this._value = v; return this; }

        /// <summary>
        /// Not virtual, unlike GlossBuilder.Build; both fields are checked through WelrevelAssert
        /// before construction.
        /// </summary>
        public ColorHaze Build()
        {
            Infrastructure.WelrevelAssert.Assert(this._hazeType.HasValue, FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("濞濉濟濞潾渻潞漟漚漧漭漙渺濊杒栯标標殩橺橹暾暾暔暗暒曗晫榫", 3071322448), FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("濞濉濟濞潾渻潞漟漚漧漭漙渺濊杒栯棜施棜棟棟暋晨晥晣晏曀晨昒晙棡暋曘旃曀晨曀晫暉暀昄棜早昗昚曀晫曘旲昔暄有棝旙昆昗昹旲昗晨曀晫曘旉昛曚晛曗曙曜晚昒晎旲曃曨晇旉昄曜昛旽昒是昗有星曬昚曙旲曃曨晇旉昄曜昛旽早改棟暋晨晥晣晏曀晨昒晙棜晫晰昑晫晜暎星昚愚昒晙昀昗昖昖晜晛李手昜朰昖昍昛昃昖昚揶早昗昚星旲昗晨曀晫曘旉昛曚晛曗曙曜晚昒晎旲曃曨晇旉昄曜昛旽族", 3071322448), 32);
            Infrastructure.WelrevelAssert.Assert(this._value.HasValue, FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("濞濉濟濞潾渻潞漟漚漧漭漙渺濊杒栯标標殩橺橹暾暾暔暗暒曗晫榫", 3071322448), FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("濞濉濟濞潾渻潞漟漚漧漭漙渺濊杒栯棜施棜棟棟暋晨晥晣晏曀晨昒晙棡暋曘旃曀晨曀晫暉暀昄棜早昗昚曀晫曘旲昔暄有棝旙昆昗昹旲昗晨曀晫曘旉昛曚晛曗曙曜晚昒晎旲曃曨晇旉昄曜昛旽昒是昗有星曬昚曙旲曃曨晇旉昄曜昛旽早改棟暋晨晥晣晏曀晨昒晙棜晫晰昑晫晜暎星昚揶旂昛昘昚愚昒晙昀昗昖昖晜晛李手昜朰避昹昰旹昀昜昚昝晚旿星續暀昀旾棟暋晨晥晣晏曀晨昒晙棜晫晰昑晫晜暎星昚愚昒晙昀昗昖昖晜晛李手昜朰避昹昰旹昀昜昚昝晚旿星續暀昀族", 3071322448), 33);
            return new ColorHaze(this);
        }
    }
}
