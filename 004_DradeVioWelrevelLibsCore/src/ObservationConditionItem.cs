/*
 * Holds one observation condition, made of an observer, an illuminant and optional user-illuminant
 * data, and converts it to and from a versioned DTO. Equals delegates to
 * ObservationConditionComparer, so two items match when observer and illuminant match and, for the
 * USER illuminant, the comparer judges their user-illuminant data the same. FromDTO turns a
 * version-1 DTO carrying no observer and no illuminant into
 * NoObservationConditionItem.DefaultNoObservationConditionItem rather than a plain instance.
 * DeepClone also copies the user-illuminant data, and DispString pairs the observer's text with
 * either the illuminant's text or the user illuminant's name.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ObservationConditionItem : IDeepCloneable<ObservationConditionItem>
    {
        /// <summary>
        /// 工場出荷設定（視野＋照明＋ユーザー発光データ）。
        /// </summary>
        public static ObservationConditionItem DefaultObservationConditionItem
        {
            get
            {
                // A new instance is built on each read, so a caller can change the result without
                // affecting later defaults.
                return new ObservationConditionItem()
                {
                    Illuminant = IlluminantEnum.D65,
                    Observer = ObserverEnum.Deg10,
                    UserIlluminant = null
                };
            }
        }

        private ObserverEnum _Observer;
        /// <summary>
        /// 視野を取得・設定する。
        /// </summary>
        public virtual ObserverEnum Observer { 
            get 
            {
                return _Observer;
            }
            set
            {
                _Observer = value;
            }
        }

        private IlluminantEnum _Illuminant;
        /// <summary>
        /// 照明を取得・設定する。
        /// </summary>
        public virtual IlluminantEnum Illuminant { 
            get 
            {
                return _Illuminant;
            } 
            set
            {
                _Illuminant = value;
            }
        }

        private UserIlluminantDocumentData _userIlluminant;
        /// <summary>
        /// ユーザー照明を取得・設定する。
        /// </summary>
        public virtual UserIlluminantDocumentData UserIlluminant {
            get
            {
                return _userIlluminant;
            }
            set
            {
                _userIlluminant = value;
            }
        }

        /// <summary>
        /// Set only through SetUseSensorUserIlluminantNo; ToDTO does not write it, FromDTO does not
        /// read it, and Equals ignores it.
        /// </summary>
        private int _userIlluminantNoDyeing;

        /// <summary>
        /// ユーザー照明番号（染色）を取得する。
        /// </summary>
        public int UseSensorUserIlluminantNo {
            get { return _userIlluminantNoDyeing; }
            private set { _userIlluminantNoDyeing = value; }
        }

        /// <summary>
        /// DTO から初期化する。
        /// </summary>
        public static ObservationConditionItem FromDTO(IObservationConditionItemDTO dto)
        {
            if (dto == null)
            {
                // Unlike the other FromDTO methods here, a null DTO raises ArgumentNullException
                // rather than an unreadable-data exception.
                throw new ArgumentNullException(nameof(dto));
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            // Versions other than 1 are not supported.
            throw new System.NotImplementedException();
        }

        public bool Equals(ObservationConditionItem other)
        {
            // This overload does not override object.Equals, so object.Equals and GetHashCode
            // still use reference identity.
            return (new ObservationConditionComparer().Compare(this, other) == 0);
        }

        /// <summary>
        /// DTO V1 から初期化する。
        /// </summary>
        static ObservationConditionItem FromDTO_V1(IObservationConditionItemDTO dto)
        {
            var dtoV1 = dto as ObservationConditionItemDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidCastException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1792));
            }
            
            // An Unknown observer together with the NONE illuminant means no condition is set, so
            // the no-condition item is returned in place of an ordinary one.
            if ((dtoV1.Observer == ObserverEnum.Unknown) &&
                (dtoV1.Illuminant == IlluminantEnum.NONE))
            {
                return NoObservationConditionItem.DefaultNoObservationConditionItem;
            }

            return new ObservationConditionItem()
            {
                Observer = dtoV1.Observer,
                Illuminant = dtoV1.Illuminant,
                UserIlluminant = dtoV1.UserIlluminant
            };
        }

        /// <summary>
        /// 照明と視野のセットを複製する。
        /// </summary>
        public ObservationConditionItem DeepClone()
        {
            // The user illuminant is cloned too, so changing the clone's does not change the
            // original's.
            var clone = (ObservationConditionItem)MemberwiseClone();
            // MemberwiseClone copies the reference, so the user illuminant is replaced with its
            // own clone; null stays null.
            clone.UserIlluminant = UserIlluminant?.DeepClone();
            return clone;
        }

        public string DispString()
        {
            // For USER, the user illuminant's name stands in for the illuminant text, or an empty
            // name when no user illuminant is attached.
            if (Illuminant == IlluminantEnum.USER)
            {
                return string.Format("{0}  {1}", Observer.DispString(), GetUserIlluminantName());
            }

            return string.Format("{0}  {1}", Observer.DispString(), Illuminant.DispString());
        }

        /// <summary>
        /// DTO 化する。
        /// </summary>
        public IObservationConditionItemDTO ToDTO()
        {
            // The DTO carries observer, illuminant and user illuminant only.
            return new ObservationConditionItemDTO_V1(Observer, Illuminant, UserIlluminant);
        }

        /// <summary>
        /// UserIlluminant がセットされていない場合は string.Empty を返す。
        /// </summary>
        string GetUserIlluminantName()
        {
            if(UserIlluminant == null)
            {
                return string.Empty;
            }
            return UserIlluminant.Name;
        }

        public bool HasUserIlluminant()
        {
            // True whenever the illuminant is USER, even when UserIlluminant itself is null.
            return (Illuminant == IlluminantEnum.USER);
        }

        public void SetUseSensorUserIlluminantNo(int number)
        {
            UseSensorUserIlluminantNo = number;
        }
    }
}
