/*
 * Declares enums only: page identifiers for an activation flow, with four members followed by two
 * set apart, and KeyState, whose default value is Disabled.
 */
using Prism.Mvvm;
using System.Windows;
using DradeVio.Welrevel.Libs.Gui.Licensing;
using DradeVio.Welrevel.Libs.Sentinel;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.NewCMSA.Licensing
{
    public enum ActivationPageID
    {
        InputProductKey,
        NavigateUserRegistration,
        SoftwareLicenseActivationConfirm,
        ActivationComplete,

        InputProxyInfo,
        DisplayErrorMessage,
    }

    internal enum KeyState
    {
        Disabled,
        Enabled,
    }

}
