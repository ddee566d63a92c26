/*
 * Turns a DataAttribute value into text for display by picking one resource string per known
 * member and passing it through T(). Members outside the switch fall back to their enum name.
 */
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
            // Starts empty, but every listed case overwrites it, so the empty value is never
            // returned. Only the default branch leaves the switch early.
            string dispString = string.Empty;
            switch(dataAttribute) {
                // Each of the twelve members (the six base attributes and their _Copy
                // counterparts) gets its own resource string, so a copy is shown apart from its
                // source.
                case DataAttribute.Demo:
                    dispString = Resources.S009;
                    break;
                case DataAttribute.Measured:
                    dispString = Resources.S010;
                    break;
                case DataAttribute.ManualInput:
                    dispString = Resources.S011;
                    break;
                case DataAttribute.Averaged:
                    dispString = Resources.S012;
                    break;
                case DataAttribute.Uploaded:
                    dispString = Resources.S013;
                    break;
                case DataAttribute.DemoAveraged:
                    dispString = Resources.S014;
                    break;
                case DataAttribute.Demo_Copy:
                    dispString = Resources.S015;
                    break;
                case DataAttribute.Measured_Copy:
                    dispString = Resources.S016;
                    break;
                case DataAttribute.ManualInput_Copy:
                    dispString = Resources.S017;
                    break;
                case DataAttribute.Averaged_Copy:
                    dispString = Resources.S018;
                    break;
                case DataAttribute.Uploaded_Copy:
                    dispString = Resources.S019;
                    break;
                case DataAttribute.DemoAveraged_Copy:
                    dispString = Resources.S020;
                    break;

                // An unlisted value skips T() and returns ToString(). A named member gives its
                // name, and an undefined number such as (DataAttribute)99 gives "99".
                default:
                    return dataAttribute.ToString();
            }

            // Only resource strings reach this line, so T() is applied to them and never to the
            // fallback text.
            return dispString.T();
        }
    }
}
