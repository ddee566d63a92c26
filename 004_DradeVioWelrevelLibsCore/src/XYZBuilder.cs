using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
	/// <summary>
	/// X y z builder.
	/// </summary>
	public class XYZBuilder : MeasuredDataComponentBuilder
	{
		#region //Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DradeVio.Welrevel.Libs.Core.XYZBuilder"/> class.
		/// </summary>
		/// <param name="at">DataAttribute.</param>
		public XYZBuilder(DataAttribute at) : base(at)
		{
			// Starts empty rather than null, so callers that skip UserIlluminantGuid get an empty
			// string.
			_userIlluminantGuid = string.Empty;
		}
		#endregion


		#region //Property

		/// <summary>
		/// observer
		/// </summary>
		public ObserverEnum Observer_
		{
			// Reading any value getter before it is set throws InvalidOperationException from
			// Nullable.Value; the colour space is only safe after Build has defaulted it.
			get { return _observer.Value; }
		}

		/// <summary>
		/// illuminant
		/// </summary>
		public IlluminantEnum Illuminant_
		{
			get { return _illuminant.Value; }
		}

		/// <summary>
		/// User's Illuminant GUID
		/// </summary>
		public string UserIlluminantGuid_
		{
			get { return _userIlluminantGuid; }
		}

		/// <summary>
		/// The color space.
		/// </summary>
		public ColorSpaceEnum OriginalColorSpace_
		{
			get { return _colorSpace.Value; }
		}

		/// <summary>
		/// X value
		/// </summary>
		public double X_
		{
			get { return _x.Value; }
		}

		/// <summary>
		/// Y value.
		/// </summary>
		public double Y_
		{
			get { return _y.Value; }
		}

		/// <summary>
		/// Z value.
		/// </summary>
		public double Z_
		{
			get { return _z.Value; }
		}

		#endregion

		#region // Methods
		/// <summary>
		/// Set observer.
		/// </summary>
		/// <returns>XYZBuilder.</returns>
		/// <param name="o">observer.</param>
		public XYZBuilder Observer(ObserverEnum o)
		{
			_observer = o;
			return this;
		}

		/// <summary>
		/// Set illuminant
		/// </summary>
		/// <returns>XYZBuilder.</returns>
		/// <param name="i">Illuminant.</param>
		public XYZBuilder Illuminant(IlluminantEnum i)
		{
			_illuminant = i;
			return this;
		}

		/// <summary>
		/// Set user illuminat GUID string
		/// </summary>
		/// <param name="guid"></param>
		public XYZBuilder UserIlluminantGuid(string guid)
		{
			// No check is made, so passing null here replaces the empty default with null.
			_userIlluminantGuid = guid;
			return this;
		}

		/// <summary>
		/// Set Color space.
		/// </summary>
		/// <returns>XYZBuilder.</returns>
		/// <param name="colorspace">Color space.</param>
		public XYZBuilder OriginalColorSpace(ColorSpaceEnum colorspace)
		{
			_colorSpace = colorspace;
			return this;
		}

		/// <summary>
		/// Sets the x y z.
		/// </summary>
		/// <returns>XYZ.</returns>
		/// <param name="x">X value.</param>
		/// <param name="y">Y value.</param>
		/// <param name="z">Z value.</param>
		public XYZBuilder XYZ(double x, double y, double z)
		{
			_x = x;
			_y = y;
			_z = z;
			return this;
		}

		/// <summary>
		/// X the specified v.
		/// </summary>
		/// <returns>The specified v.</returns>
		/// <param name="v">V.</param>
		// ReSharper disable once InconsistentNaming
		public XYZBuilder X(double v)
		{
			_x = v;
			return this;
		}

		/// <summary>
		/// Y the specified v.
		/// </summary>
		/// <returns>The specified v.</returns>
		/// <param name="v">V.</param>
		// ReSharper disable once InconsistentNaming
		public XYZBuilder Y(double v)
		{
			_y = v;
			return this;
		}

		/// <summary>
		/// Z the specified v.
		/// </summary>
		/// <returns>The specified v.</returns>
		/// <param name="v">V.</param>
		// ReSharper disable once InconsistentNaming
		public XYZBuilder Z(double v)
		{
			_z = v;
			return this;
		}

		/// <summary>
		/// Builder.
		/// </summary>
		public ColorXYZ Build()
		{
			// The trailing numbers differ per check so each missing field can be told apart; each
			// assert runs before the object is built.
			WelrevelAssert.Assert(_observer != null, Resources.Observer, Resources.BUILDER_MISSING, 85);
			WelrevelAssert.Assert(_illuminant != null, Resources.Illuminant, Resources.BUILDER_MISSING, 86);
			WelrevelAssert.Assert(_x != null, Resources.X, Resources.BUILDER_MISSING, 87);
			WelrevelAssert.Assert(_y != null, Resources.Y, Resources.BUILDER_MISSING, 88);
			WelrevelAssert.Assert(_z != null, Resources.Z, Resources.BUILDER_MISSING, 89);

			// Colour space is optional and defaults to XYZ; the default is stored on the builder,
			// so later builds keep it.
			if (_colorSpace == null) _colorSpace = ColorSpaceEnum.XYZ;
			// The result reads its values from this builder, so every required field must be set
			// before this call.
			return new ColorXYZ(this);
		}

		#endregion

		#region private fields
		/// <summary>
		/// observer
		/// </summary>
		private ObserverEnum? _observer;

		/// <summary>
		/// illuminant
		/// </summary>
		private IlluminantEnum? _illuminant;

		/// <summary>
		/// User Illuminants GUID string
		/// </summary>
		private string _userIlluminantGuid;

		/// <summary>
		/// The color space.
		/// </summary>
		private ColorSpaceEnum? _colorSpace;

		/// <summary>
		/// X value.
		/// </summary>
		private double? _x;

		/// <summary>
		/// Y value.
		/// </summary>
		private double? _y;

		/// <summary>
		/// Z value.
		/// </summary>
		private double? _z;

		#endregion
	}
}
