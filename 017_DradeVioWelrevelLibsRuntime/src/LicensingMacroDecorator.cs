/*
 * Wraps a macro so it can execute only while the licence service reports its feature code as
 * available; everything else passes through the base decorator.
 */
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// ライセンスを処理するデコレータ
    /// </summary>
    internal class LicensingMacroDecorator : MacroDecoratorBase
    {
        private ILicenseService _licenseService;

        public LicensingMacroDecorator(ILicenseService licenseService , IWelrevelMacro child) : base(child)
        {
            this._licenseService = licenseService;
        }

        public override bool CanExecute(object parameter)
        {
            // A null licence service counts as licensed; the && short-circuits, so the child's
            // CanExecute is skipped when the feature is unlicensed.
            return (this._licenseService?.ProductState.IsFeatureAvailable(this.FeatureCode) ?? true) && base.CanExecute(parameter);
        }
    }
}
