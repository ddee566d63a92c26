/*
 * Holds a device firmware version as display text plus an optional major/minor/free triple, and
 * orders versions by that triple when both sides have one. Instances come from the text
 * constructor, which gives no triple, from the numeric constructor, which gives a triple and
 * padded text, or from FromDTO, which rebuilds both parts from a version-1 DTO. ToDTO writes both
 * parts back, so a round trip keeps a missing triple missing. CompareTo compares the display texts
 * only when neither side has a triple.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceFirmwareVersion : IProperty, IComparable<DeviceFirmwareVersion>
    {
        /// <summary>
        /// A numeric triple compared field by field. Its FromDTO returns null for a null DTO, which
        /// lets the outer type hold a version without a triple.
        /// </summary>
        private struct SemanticVersion : IComparable<SemanticVersion>
        {
            public int _major;
            public int _minor;
            public int _free;
            
            /// <summary>
            /// Major decides first, then minor, then free. For example, 1.2.3 against 1.10.0 stops
            /// at minor: 2 - 10 = -8, which gives -1.
            /// </summary>
            public int CompareTo(SemanticVersion other)
            {
                return _major != other._major ? ConvertDifference(_major - other._major)
                    : _minor != other._minor ? ConvertDifference(_minor - other._minor)
                    : ConvertDifference(_free - other._free);
            }

            private int ConvertDifference(int difference)
            {
                return difference < 0 ? -1
                    : difference > 0 ? 1
                    : 0;
            }

            /// <summary>
            /// Dispatches on the DTO's Version. Only version 1 is readable; any other number throws
            /// NotImplementedException.
            /// </summary>
            public static SemanticVersion? FromDTO(ISemanticVersionDTO dto)
            {
                if (null == dto)
                {
                    return null;
                }
                else if (1 == dto.Version)
                {
                    return FromDTO_V1(dto);
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            private static SemanticVersion FromDTO_V1(ISemanticVersionDTO dto)
            {
                // A DTO that reports Version 1 but is of another type makes this cast throw
                // InvalidCastException.
                var v1 = (SemanticVersionDTO_V1)dto;
                return new SemanticVersion
                {
                    _major = v1.Major,
                    _minor = v1.Minor,
                    _free = v1.Free
                };
            }

            public ISemanticVersionDTO ToDTO()
            {
                return new SemanticVersionDTO_V1()
                {
                    Major = _major,
                    Minor = _minor,
                    Free = _free
                };
            }
        }

        /// <summary>
        /// For 1, 2 and 3 this yields "1.02.0003": the minor number is padded to two digits and the
        /// free number to four.
        /// </summary>
        public const string FORMAT_MAJOR_MINOR_FREE_ZERO_PADDING = "{0:0}.{1:00}.{2:0000}";
        public const string FORMAT_MAJOR_MINOR_ZERO_PADDING = "{0:0}.{1:00}";

        private string _version;
        /// <summary>
        /// Null when the version was built from plain text; CompareTo then has to fall back to
        /// DispString.
        /// </summary>
        private SemanticVersion? _semanticVersion;        

        /// <summary>
        /// Stores the text as given, without parsing it, so a version built this way has no triple.
        /// </summary>
        public DeviceFirmwareVersion(string version)
        {
            _version = version;
        }

        /// <summary>
        /// A version that compares by major, minor and free number; the suffix only extends the text.
        /// </summary>
        public DeviceFirmwareVersion(int major, int minor, int free, string suffix = "")
            : this(string.Format(FORMAT_MAJOR_MINOR_FREE_ZERO_PADDING, major, minor, free) + suffix)
        {
            // Set after the chained constructor has stored the formatted text. For example, (1, 2,
            // 3, "b") gives the text "1.02.0003b" and the triple 1/2/3, so the suffix never
            // affects ordering.
            _semanticVersion = new SemanticVersion { _major = major, _minor = minor, _free = free };
        }

        public PropertyCode ID => PropertyCode.FirmwareVersion;
        public PropertyScope Scope => PropertyScope.Component;
        public string DispString => _version;

        public static DeviceFirmwareVersion FromDTO(IDeviceFirmwareVersionDTO dto)
        {
            if (null == dto)
            {
                throw new InvalidReadDataApplicationException(Resources.DTO_IS_NUL_ERR_MSG);
            }
            else if (1 == dto.Version)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static DeviceFirmwareVersion FromDTO_V1(IDeviceFirmwareVersionDTO dto)
        {
            var v1 = (DeviceFirmwareVersionDTO_V1)dto;
            // The object initializer sets the triple after the text constructor has run; a null
            // nested DTO leaves the triple null.
            return new DeviceFirmwareVersion(v1.FirmwareVersion)
            {
                _semanticVersion = SemanticVersion.FromDTO(v1.SemanticVersion)
            };
        }

        public IDeviceFirmwareVersionDTO ToDTO()
        {
            var semanticVersion = _semanticVersion.HasValue ? _semanticVersion.Value.ToDTO() : null;
            return new DeviceFirmwareVersionDTO_V1(ID, Scope, semanticVersion, _version);
        }
        public IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
        public int CompareTo(DeviceFirmwareVersion other)
        {
            // A version with a triple sorts before a version without one, whichever side holds it.
            // Only when both lack a triple are the display texts compared with string.CompareTo.
            if(_semanticVersion.HasValue && other._semanticVersion.HasValue)
            {
                return _semanticVersion.Value.CompareTo(other._semanticVersion.Value);
            }
            else if(_semanticVersion.HasValue && !other._semanticVersion.HasValue)
            {
                return -1;
            }
            else if (!_semanticVersion.HasValue && other._semanticVersion.HasValue)
            {
                return 1;
            }
            else
            {
                return DispString.CompareTo(other.DispString);
            }
        }

        /// <summary>
        /// A text-only instance with no triple, so it sorts after every version that has one.
        /// </summary>
        public static readonly DeviceFirmwareVersion NotAvailable = new DeviceFirmwareVersion(string.Empty);
    }
}
