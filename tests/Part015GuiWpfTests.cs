using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.WPF;
using Xunit;

namespace CMSA.Tests
{
    // WPF does not run under Mono, so only 015's jobs that need no window run here.
    public class Part015GuiWpfTests
    {
        [Fact]
        public void ListItemDisplayNameIsPickedByTheItemsRunTimeKind()
        {
            IListItem item = ListItemFactory.Create(ListItemCode.Spectral_550);

            Assert.Equal(((SpectralListItem)item).DispString_Selected(), item.ToDispName());
        }
    }
}
