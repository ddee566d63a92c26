/*
 * Fluent builder for one ColorGloss measurement. Callers set a geometry and a value through
 * chained calls, and Build passes the builder itself to the ColorGloss constructor.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class GlossBuilder : MeasuredDataComponentBuilder
    {
        /// <summary>
        /// Nullable so Build can tell an unset field from a set one; a value of zero still counts
        /// as set.
        /// </summary>
        ColorGloss.GeometryEnum? _geometry;
        double? _value;

        public GlossBuilder(DataAttribute at) : base(at)
        {
        }

        /// <summary>
        /// Reading Geometry_ or Value_ before the matching setter has run throws
        /// InvalidOperationException from Nullable&lt;T&gt;.Value.
        /// </summary>
        public ColorGloss.GeometryEnum Geometry_ { get { return this._geometry.Value; } }

        public double Value_ { get { return this._value.Value; } }

        /// <summary>
        /// Each setter overwrites any earlier value and returns this, so calls chain, e.g.
        /// builder.Geometry(g).Value(60.0).Build().
        /// </summary>
        public GlossBuilder Geometry(ColorGloss.GeometryEnum g) {
            this._geometry = g;
            return this;
        }

        public GlossBuilder Value(double v) {
            this._value = v;
            return this;
        }

        /// <summary>
        /// Virtual, so a derived builder can change how the ColorGloss is made; both HasValue
        /// checks reach WelrevelAssert before the constructor sees the builder.
        /// </summary>
        public virtual ColorGloss Build()
        {
            Infrastructure.WelrevelAssert.Assert(this._geometry.HasValue, FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("灧漛濖漗漍漚漙濞渶漪滜漣渻渙漓渡濊杒栯标標殩橺橹暾暾暔暗暒曗晫榫", 3071322448), FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("灧漛濖漗漍漚漙濞渶漪滜漣渻渙漓渡濊杒栯棜施棜棟棟暋晨晥晣晏曀晨昒晙棡暋曘旃旲旔晭昔早旰旲旃晹晎旹昛是晹旉昜施棢暙晙晙晜晛李手昜榄晙晜昜星括曬曙晜昄旷星暜曬曙昚畳晙昚旲旔晭榅曙晜昄旷星晙旉晜晎旽早改棟暋晨晥晣晏曀晨昒晙棜晫晰昑晫晜暎星昚揶旂昛昘昚榄曙晙晙晜昄旷星晙旉晜晎旽早改族", 3071322448), 32);
            Infrastructure.WelrevelAssert.Assert(this._value.HasValue, FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("灧漛濖漗漍漚漙濞渶漪滜漣渻渙漓渡濊杒栯标標殩橺橹暾暾暔暗暒曗晫榫", 3071322448), FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("灧漛濖漗漍漚漙濞渶漪滜漣渻渙漓渡濊杒栯棜施棜棟棟暋晨晥晣晏曀晨昒晙棡暋曘旃旲旔晭昔早旰旲旃晹晎旹昛是晹旉昜施棢暙晙晙晜晛李手昜榏旉旆暏是旹旹昜晜旽揶旂昛昘昚愚昒晙昀昗昖昖晜晛李手昜朰避昹昰旹昀昜昚昝晚旿星續暀昀旾棟暋晨晥晣晏曀晨昒晙棜晫晰昑晫晜暎星昚揶旂昛昘昚榏旉旆暏是旹旹昜晜旽揶旂昛昘昚愚昒晙昀昗昖昖晜晛李手昜朰避昹昰旹昀昜昚昝晚旿星續暀昀族", 3071322448), 33);
            return new ColorGloss(this);
        }
    }
}
