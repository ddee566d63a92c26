/*
 * Holds the ordered list of signal colour points for one index and keeps each point's status in
 * step with its wavelength. Each constructor ends by calling SetSCIStatus, which walks the list in
 * order, marks points without a wavelength as Point and alternates the rest between Lower and
 * Upper. A list loaded from older files without statuses, or from DTOs, therefore gets its
 * statuses recomputed. Defaults come from CreateDefaultParameters for each ListItemCode, and
 * FromDTO, ToDTO, DeepCopy and IsSameParameter cover loading, saving, copying and comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class SignalColorParameterCollection
    {
        private List<SignalColorParameter> _parameters;

        /// <summary>
        /// The setter swaps in the list without calling SetSCIStatus, so statuses are recomputed
        /// only by the constructors or an explicit SetSCIStatus call.
        /// </summary>
        public List<SignalColorParameter> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

        /// <summary>
        /// Builds the default points for the given index: indexes 9 and 10 yield an empty list, and
        /// a code outside indexes 1 to 10 throws.
        /// </summary>
        public SignalColorParameterCollection(ListItemCode listItemCode)
        {
            Parameters = CreateDefaultParameters(listItemCode);

            // 色度座標の色彩点の種類を決定
            SetSCIStatus();
        }

        /// <summary>
        /// Create signalColorParameterCollection by number.All parameters are set value 0.
        /// Use when CSV load.
        /// </summary>
        /// <param name="num"></param>
        public SignalColorParameterCollection(int num)
        {
            List<SignalColorParameter> parameters = new List<SignalColorParameter>();
            // A num of zero or less gives an empty list. Every point starts at (0, 0) with no
            // wavelength, so each gets Point status.
            for (int r = 0; r < num; r++)
            {
                parameters.Add(new SignalColorParameter(0, 0, 0));
            }
            Parameters = parameters;
            SetSCIStatus();
        }

        public SignalColorParameterCollection(List<SignalColorParameter> colorParameters)
        {
            // The list passed in is used as is, not copied, so the statuses of its points are
            // overwritten here.
            Parameters = colorParameters;
            //For old project to files. SignalColorParameter did not have status.
            SetSCIStatus();
        }

        public SignalColorParameterCollection(IEnumerable<SignalColorParameter> signalColorParameters)
        {
            // A List<SignalColorParameter> is kept by reference; any other sequence is copied
            // into a new list.
            Parameters = signalColorParameters as List<SignalColorParameter> ?? signalColorParameters.ToList();
            //For old project to files. SignalColorParameter did not have status.
            SetSCIStatus();
        }

        public static SignalColorParameterCollection FromDTO(ISignalColorParameterCollectionDTO dto)
        {
            // Unlike the single-point and rule readers, a null DTO returns null here instead of
            // throwing.
            if (dto == null)
            {
                return null;
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto as SignalColorParameterCollectionDTO_V1);
                default:
                    throw new NotImplementedException();
            }

        }

        public static SignalColorParameterCollection FromDTO_V1(SignalColorParameterCollectionDTO_V1 dto)
        {
            List<SignalColorParameter> parameters = new List<SignalColorParameter>();

            // Each point is read through SignalColorParameter.FromDTO. The new collection's
            // constructor then recomputes every status from the wavelengths, replacing any status
            // stored in a version 2 point DTO.
            foreach (var p in dto.SignalColorParameters)
            {
                parameters.Add(SignalColorParameter.FromDTO(p));
            }

            return new SignalColorParameterCollection(parameters);
        }

        /// <summary>
        /// シグナルカラーインデックスのリストアイテムコードから各ターゲットごとのデフォルトパラメータを生成する
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <returns></returns>
        public static List<SignalColorParameter> CreateDefaultParameters(ListItemCode listItemCode)
        {
            List<SignalColorParameter> parameters = new List<SignalColorParameter>();

            // Each branch adds a fixed list of points, and SetSCIStatus later reads that order to
            // assign statuses.
            if (listItemCode == ListItemCode.SignalColorIndex1) //赤
            {
                parameters.Add(new SignalColorParameter(0.690, 0.310, 0));
                parameters.Add(new SignalColorParameter(0.528, 0.318, 0));
                parameters.Add(new SignalColorParameter(0.510, 0.368, 0));
                parameters.Add(new SignalColorParameter(0.612, 0.388, 0));
            }
            else if (listItemCode == ListItemCode.SignalColorIndex2) //橙
            {
                parameters.Add(new SignalColorParameter(0.590, 0.408, 0));
                parameters.Add(new SignalColorParameter(0.523, 0.388, 0));
                parameters.Add(new SignalColorParameter(0.485, 0.423, 0));
                parameters.Add(new SignalColorParameter(0.544, 0.455, 0));
            }
            else if (listItemCode == ListItemCode.SignalColorIndex3) //黄
            {
                parameters.Add(new SignalColorParameter(0.515, 0.483, 0));
                parameters.Add(new SignalColorParameter(0.463, 0.443, 0));
                parameters.Add(new SignalColorParameter(0.418, 0.485, 0));
                parameters.Add(new SignalColorParameter(0.455, 0.545, 0));
            }
            else if (listItemCode == ListItemCode.SignalColorIndex4) //緑
            {
                parameters.Add(new SignalColorParameter(0.040, 0.813, 0));
                parameters.Add(new SignalColorParameter(0.258, 0.613, 0));
                parameters.Add(new SignalColorParameter(0.295, 0.430, 0));
                parameters.Add(new SignalColorParameter(0.230, 0.373, 0));
                parameters.Add(new SignalColorParameter(0.015, 0.485, 0));
                // These are the only two entries in this branch with a non-zero wavelength.
                // SetSCIStatus therefore marks the first five points Point, this one Lower and the
                // next Upper.
                parameters.Add(new SignalColorParameter(0.01318, 0.48821, 498));
                parameters.Add(new SignalColorParameter(0.03885, 0.81202, 515));
            }
            else if ((ListItemCode.SignalColorIndex5) == listItemCode) //青
            {
                parameters.Add(new SignalColorParameter(0.078, 0.171, 0));
                parameters.Add(new SignalColorParameter(0.195, 0.250, 0));
                parameters.Add(new SignalColorParameter(0.235, 0.210, 0));
                parameters.Add(new SignalColorParameter(0.130, 0.050, 0));
                // Same pattern: the first four entries become Point, this one Lower and the next
                // Upper.
                parameters.Add(new SignalColorParameter(0.12909, 0.04945, 468));
                parameters.Add(new SignalColorParameter(0.07812, 0.17042, 483));
            }
            else if (listItemCode == ListItemCode.SignalColorIndex6) //紫
            {
                parameters.Add(new SignalColorParameter(0.303, 0.065, 0));
                parameters.Add(new SignalColorParameter(0.308, 0.230, 0));
                parameters.Add(new SignalColorParameter(0.365, 0.258, 0));
                parameters.Add(new SignalColorParameter(0.453, 0.135, 0));
            }
            else if (listItemCode == ListItemCode.SignalColorIndex7) //白
            {
                parameters.Add(new SignalColorParameter(0.350, 0.360, 0));
                parameters.Add(new SignalColorParameter(0.305, 0.315, 0));
                parameters.Add(new SignalColorParameter(0.295, 0.325, 0));
                parameters.Add(new SignalColorParameter(0.340, 0.370, 0));
            }
            else if (listItemCode == ListItemCode.SignalColorIndex8) //黒
            {
                parameters.Add(new SignalColorParameter(0.385, 0.355, 0));
                parameters.Add(new SignalColorParameter(0.300, 0.270, 0));
                parameters.Add(new SignalColorParameter(0.260, 0.310, 0));
                parameters.Add(new SignalColorParameter(0.345, 0.395, 0));
            }
            else if ((listItemCode != ListItemCode.SignalColorIndex9) && (listItemCode != ListItemCode.SignalColorIndex10))
            {
                // Reached for any code other than indexes 1 to 10; indexes 9 and 10 skip this and
                // return an empty list.
                throw new WelrevelApplicationException("", "");
            }

            return parameters;
        }

        public ISignalColorParameterCollectionDTO ToDTO()
        {
            // The collection DTO is always version 1, the only version FromDTO accepts.
            return new SignalColorParameterCollectionDTO_V1(_parameters);
        }

        public void DeleteParameter(SignalColorParameter signalColorParameter)
        {
            // Removes the first entry that is the same instance, since SignalColorParameter does
            // not override equality. Statuses of the remaining points are not recomputed, so the
            // Lower/Upper pairing stays as it was until SetSCIStatus runs.
            _parameters.Remove(signalColorParameter);
        }

        /// <summary>
        /// Each point is copied, and the copy's constructor recomputes statuses from the
        /// wavelengths.
        /// </summary>
        public SignalColorParameterCollection DeepCopy()
        {
            List<SignalColorParameter> cloneParameters = new List<SignalColorParameter>();

            foreach (var p in Parameters)
            {
                cloneParameters.Add(p.DeepCopy());
            }

            return new SignalColorParameterCollection(cloneParameters);
        }

        /// <summary>
        /// Compares point by point in list order, so the same points in another order count as
        /// different; Status is not compared, and other must not be null.
        /// </summary>
        public bool IsSameParameter(SignalColorParameterCollection other)
        {
            if (this.Parameters.Count != other.Parameters.Count)
            {
                return false;
            }

            foreach (var p in Parameters.Select((parameter, index) => new { parameter, index }))
            {
                if (!p.parameter.IsSameParameter(other.Parameters[p.index]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Define relation between wavelength and color parameter point.
        /// Lower and Upper are alternate existed. At first, always lower be set.
        /// If there is no wavelength value(0), it is a point.
        /// </summary>
        public void SetSCIStatus()
        {
            //Lower/Upper point order
            bool lower = false;
            // lower is true when the last wavelength point was marked Lower, and points with
            // wavelength 0 do not reset it. Example: wavelengths [0, 498, 0, 515, 520] give Point,
            // Lower, Point, Upper, Lower.
            for (int i = 0; i < Parameters.Count; i++)
            {
                if (Parameters[i].Wavelength == 0)
                {
                        Parameters[i].Status = SignalColorParameter.SCIPointStatus.Point;
                }
                else
                {
                    if (lower)
                    {
                        Parameters[i].Status = SignalColorParameter.SCIPointStatus.Upper;
                        lower = false;
                    }
                    else
                    {
                        Parameters[i].Status = SignalColorParameter.SCIPointStatus.Lower;
                        lower = true;
                    }
                }
            }
        }

    }
}
