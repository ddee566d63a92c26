using DradeVio.Welrevel.Libs.Core.DataClasses;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Extensions of enum class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class DataAttributeExtensions
    {
        /// <summary>
        /// Returns display string of DataAttribute.
        /// </summary>
        public static string DispString(this DataAttribute dataAttribute)
        {
            // Each case stores an untranslated identifier; translation happens once at the end.
            string dispString = string.Empty;
            switch(dataAttribute) {
                case DataAttribute.Demo:
                    dispString = ID.S009;
                    break;
                case DataAttribute.Measured:
                    dispString = ID.S010;
                    break;
                case DataAttribute.ManualInput:
                    dispString = ID.S011;
                    break;
                case DataAttribute.Averaged:
                    dispString = ID.S012;
                    break;
                case DataAttribute.Uploaded:
                    dispString = ID.S013;
                    break;
                case DataAttribute.DemoAveraged:
                    dispString = ID.S014;
                    break;
                case DataAttribute.Demo_Copy:
                    dispString = ID.S015;
                    break;
                case DataAttribute.Measured_Copy:
                    dispString = ID.S016;
                    break;
                case DataAttribute.ManualInput_Copy:
                    dispString = ID.S017;
                    break;
                case DataAttribute.Averaged_Copy:
                    dispString = ID.S018;
                    break;
                case DataAttribute.Uploaded_Copy:
                    dispString = ID.S019;
                    break;
                case DataAttribute.DemoAveraged_Copy:
                    dispString = ID.S020;
                    break;

                // Unlisted values return the raw enum name instead of an empty string, and skip
                // translation.
                default:
                    return dataAttribute.ToString();
            }

            // Every listed case passes through this single translation call, so a new case only
            // needs its identifier.
            return ((IDString)dispString).T();
        }
    }
}
