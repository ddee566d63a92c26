/*
 * Saves graph layout elements as JSON through their DTO interfaces and reads them back, checks
 * that a null DTO is refused, and spot-checks the wavelength-to-colour converter. Each round trip
 * goes element to DTO, DTO to JSON with the Json.NET serializer, JSON back to DTO, and DTO back to
 * element.
 */
using System.Drawing;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Xunit;

namespace CMSA.Tests
{
    /// <summary>
    /// 013: canvas elements saved to JSON and read back, and the wavelength colours.
    /// </summary>
    public class Part013CanvasElementsTests
    {
        [Fact]
        public void LayoutElements_RoundTripThroughJson()
        {
            // Min is manual and max is auto. After the round trip, min's Value is its manual -20,
            // and max's Value is 80, the number held for auto. Both flags and both numbers must
            // therefore survive.
            var axis = new HtAxis(new HtAutoOrManual<double>(false, -20d, 0d), new HtAutoOrManual<double>(true, 60d, 80d),
                new HtAxisLabel(true, Color.Blue, new HtFont("Arial", HtFontStyle.Italic, HtFontweight.Bold, 12d)), 2, true, Color.Red, 3);
            var title = new HtGraphTitle(true, "ITA", Color.Green, new HtFont("Arial", HtFontStyle.Normal, HtFontweight.Bold, 14d));
            var scale = new HtScale();
            scale.MainScale.GridLineStyle = HtLineStyle.Dash;
            // The main scale changes only its line style and the sub scale only its manual
            // spacing. The asserts show that the two items are stored separately.
            scale.SubScale.GridSpacing.ManualValue = 0.5d;

            var readAxis = HtAxis.FromDTO(new JsonSerializerUsingJsonNet<IHtAxisDTO>().Deserialize(new JsonSerializerUsingJsonNet<IHtAxisDTO>().Serialize(axis.ToDTO())));
            var readTitle = HtGraphTitle.FromDTO(new JsonSerializerUsingJsonNet<IHtGraphTitleDTO>().Deserialize(new JsonSerializerUsingJsonNet<IHtGraphTitleDTO>().Serialize(title.ToDTO())));
            var readScale = HtScale.FromDTO(new JsonSerializerUsingJsonNet<IHtScaleDTO>().Deserialize(new JsonSerializerUsingJsonNet<IHtScaleDTO>().Serialize(scale.ToDTO())));

            Assert.Equal(-20d, readAxis.Min.Value);
            Assert.True(readAxis.Max.Auto);
            Assert.Equal(80d, readAxis.Max.Value);
            Assert.Equal(2, readAxis.DecimalPlace);
            // Colours are compared as ARGB integers because Color equality also compares names,
            // and Color.Red is not equal to the same colour built from numbers.
            Assert.Equal(Color.Red.ToArgb(), readAxis.Color.ToArgb());
            Assert.Equal(HtFontweight.Bold, readAxis.AxisLabel.Font.Weight);
            Assert.Equal(HtFontStyle.Italic, readAxis.AxisLabel.Font.Style);
            Assert.Equal("ITA", readTitle.Label.Text);
            Assert.Equal(14d, readTitle.Label.Font.SizeInPoints);
            Assert.Equal(HtLineStyle.Dash, readScale.MainScale.GridLineStyle);
            Assert.Equal(0.5d, readScale.SubScale.GridSpacing.ManualValue);
        }

        [Fact]
        public void FromDTO_RejectsMissingData()
        {
            // A null DTO is refused with the application's read-data exception, not a
            // NullReferenceException.
            Assert.Throws<InvalidReadDataApplicationException>(() => HtAxis.FromDTO(null));
            Assert.Throws<InvalidReadDataApplicationException>(() => HtLabel.FromDTO(null));
        }

        [Fact]
        public void WaveLengthToRGB_FollowsTheSpectrumSteps()
        {
            // Each probe falls in a different step of the spectrum. 300 lies below the visible
            // band yet still gives a dim blue, and 800, beyond the red end, gives a darker red
            // than 650.
            Assert.Equal(Color.FromArgb(0, 0, 100).ToArgb(), WaveLengthToRGBConverter.ConvertWaveLengthToRGB(300).ToArgb());
            Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), WaveLengthToRGBConverter.ConvertWaveLengthToRGB(560).ToArgb());
            Assert.Equal(Color.FromArgb(224, 0, 0).ToArgb(), WaveLengthToRGBConverter.ConvertWaveLengthToRGB(650).ToArgb());
            Assert.Equal(Color.FromArgb(180, 0, 0).ToArgb(), WaveLengthToRGBConverter.ConvertWaveLengthToRGB(800).ToArgb());
        }

        [Fact]
        public void RestoredScaleItemHasItsStoredGridSpacing()
        {
            var item = new HtScaleItem();
            item.GridSpacing.ManualValue = 0.5d;

            // Value is read back instead of ManualValue, so the restored item's spacing in effect
            // must come out as the stored 0.5.
            var read = HtScaleItem.FromDTO(new JsonSerializerUsingJsonNet<IHtScaleItemDTO>().Deserialize(new JsonSerializerUsingJsonNet<IHtScaleItemDTO>().Serialize(item.ToDTO())));

            Assert.Equal(0.5d, read.GridSpacing.Value);
        }
    }
}
