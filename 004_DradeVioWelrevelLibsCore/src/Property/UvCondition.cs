/*
 * Models the UV lamp condition of a component as a closed set of shared instances: the constructor
 * is private, so every UvCondition comes from the static fields, and FromDTO maps a stored enum
 * value back to one of them through CreateUvCondition. IsSameGroup decides whether two conditions
 * can be grouped, using the IsCutGroup and IsUvAdjustOrUvControlGroup classifiers and falling back
 * to reference equality. The group-trait display text is chosen from the classifiers once in the
 * constructor, while DispString is translated from the resource id each time it is read.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class UvCondition : PropertyBase<UvConditionEnum>, IGroupTraitable
    {
        public static readonly UvCondition None = new UvCondition(UvConditionEnum.Unknown, Resources.None);
        public static readonly UvCondition Full = new UvCondition(UvConditionEnum.Full, Resources.UvCondition_Uvfull);

        public static readonly UvCondition Adjust = new UvCondition(UvConditionEnum.Adjust, Resources.UvCondition_Uvadjust);//記録用紙設定でUVランプ照射モードは非表示になったが、既存のファイルを読み込んだ時のために残しておく
        public static readonly UvCondition Cut = new UvCondition(UvConditionEnum.Cut, Resources.UvCondition_Uvcut);
        public static readonly UvCondition FullN = new UvCondition(UvConditionEnum.FullN, Resources.UvCondition_UvfullN);
        public static readonly UvCondition FullL = new UvCondition(UvConditionEnum.FullL, Resources.UvCondition_UvfullL);
        public static readonly UvCondition Cut400 = new UvCondition(UvConditionEnum.Cut400, Resources.UvCondition_Uvcut400);
        public static readonly UvCondition Cut420 = new UvCondition(UvConditionEnum.Cut420, Resources.UvCondition_Uvcut420);

        /// <summary>
        /// Cut400Normal and Cut420Normal share their enum values with Cut400 and Cut420 but carry
        /// different display text. CreateUvCondition returns Cut400 or Cut420 for those values, so
        /// after a DTO round trip these instances come back as the plain ones.
        /// </summary>
        public static readonly UvCondition Cut400Normal = new UvCondition(UvConditionEnum.Cut400, Resources.UvCondition_Uvcut400Normal);
        public static readonly UvCondition Cut420Normal = new UvCondition(UvConditionEnum.Cut420, Resources.UvCondition_Uvcut420Normal);
        public static readonly UvCondition Cut400Low = new UvCondition(UvConditionEnum.Cut400Low, Resources.UvCondition_Uvcut400L);
        public static readonly UvCondition Cut420Low = new UvCondition(UvConditionEnum.Cut420Low, Resources.UvCondition_Uvcut420L);
        public static readonly UvCondition Cut400N = new UvCondition(UvConditionEnum.Cut400N, Resources.UvCondition_Uvcut400N);
        public static readonly UvCondition Cut400L = new UvCondition(UvConditionEnum.Cut400L, Resources.UvCondition_Uvcut400L);
        public static readonly UvCondition Cut420N = new UvCondition(UvConditionEnum.Cut420N, Resources.UvCondition_Uvcut420N);
        public static readonly UvCondition Cut420L = new UvCondition(UvConditionEnum.Cut420L, Resources.UvCondition_Uvcut420L);

        public static readonly UvCondition XCutN = new UvCondition(UvConditionEnum.XCutN, Resources.UvCondition_XCutN);
        public static readonly UvCondition XCutL = new UvCondition(UvConditionEnum.XCutL, Resources.UvCondition_XCutL);




        /// <summary>
        /// Resource id of the display text, translated on each DispString read.
        /// </summary>
        private IDString _idstring;
        /// <summary>
        /// Group-trait text, translated once by SetDispStringForGrouptrait during construction and
        /// returned as is afterwards.
        /// </summary>
        private string _dispStringForGroupTrait;

        /// <summary>
        /// Private, so callers can only use the static instances; because of this, reference
        /// equality in IsSameGroup behaves like value equality for conditions read through FromDTO.
        /// </summary>
        private UvCondition(UvConditionEnum value, IDString id) :
            base(PropertyCode.UVCondition, PropertyScope.Component, value)
        {
            DoInvariantCheck();
            _idstring = "";
            _idstring = id;

            SetDispStringForGrouptrait();
        }

        public static UvCondition FromDTO(IUvConditionDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static UvCondition FromDTO_V1(IUvConditionDTO dto)
        {
            UvConditionDTO_V1 concreteDTO = dto as UvConditionDTO_V1;
            if (!(dto is UvConditionDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            return CreateUvCondition(concreteDTO.Value);
        }

        /// <summary>
        /// Maps each enum member to its shared instance. A value not listed, such as an integer
        /// cast to the enum with no matching member, throws ArgumentException whose message is the
        /// value itself, for example "99".
        /// </summary>
        private static UvCondition CreateUvCondition(UvConditionEnum uvCondition)
        {
            switch (uvCondition)
            {
                case UvConditionEnum.Unknown:
                    return None;
                case UvConditionEnum.Full:
                    return Full;
                case UvConditionEnum.Adjust:
                    return Adjust;
                case UvConditionEnum.FullN:
                    return FullN;
                case UvConditionEnum.FullL:
                    return FullL;
                case UvConditionEnum.Cut400:
                    return Cut400;
                case UvConditionEnum.Cut420:
                    return Cut420;
                case UvConditionEnum.Cut400L:
                    return Cut400L;
                case UvConditionEnum.Cut400N:
                    return Cut400N;
                case UvConditionEnum.Cut420N:
                    return Cut420N;
                case UvConditionEnum.Cut420L:
                    return Cut420L;
                case UvConditionEnum.Cut:
                    return Cut;
                case UvConditionEnum.XCutN:
                    return XCutN;
                case UvConditionEnum.XCutL:
                    return XCutL;
                case UvConditionEnum.Cut400Low:
                    return Cut400Low;
                case UvConditionEnum.Cut420Low:
                    return Cut420Low;
            }

            throw new ArgumentException($"{uvCondition}");
        }

        /// <summary>
        /// Returns false when either argument is null or not a UvCondition. Two conditions from the
        /// set Adjust, Cut400N, Cut400L, Cut420N and Cut420L group together; for example, Cut400N
        /// with Adjust gives true. Otherwise the result is a reference comparison of the two
        /// IProperty variables, because == can't be overloaded for interface types. So Full with
        /// Full gives true, Full with FullN gives false, and Cut400 with Cut400Normal gives false
        /// even though their Value is equal.
        /// </summary>
        public static bool IsSameGroup(IProperty p1, IProperty p2)
        {
            UvCondition uv1 = p1 as UvCondition;
            UvCondition uv2 = p2 as UvCondition;

            if (uv1 == null || uv2 == null)
            {
                return false;
            }

            // 図柄補正&補正チャートの値にしたがって、UVカット装置を起動する
            if (IsCutGroup(uv1.Value) && IsCutGroup(uv2.Value))
            {
                return true;
            }

            // 図柄補正&UV照射装置の値にしたがって、UVカット装置とUV照射装置を起動する
            if (IsUvAdjustOrUvControlGroup(uv1.Value) && IsUvAdjustOrUvControlGroup(uv2.Value))
            {
                return true;
            }

            return p1 == p2;
        }

        /// <summary>
        /// Lists every enum member explicitly with no default branch. A member added to
        /// UvConditionEnum but not listed here throws ArgumentException instead of counting as
        /// false. The true set is Cut400N, Cut400L, Cut420N, Cut420L and Adjust.
        /// </summary>
        private static bool IsCutGroup(UvConditionEnum uvCondition)
        {
            switch (uvCondition)
            {
                case UvConditionEnum.Cut400:
                case UvConditionEnum.Cut420:
                case UvConditionEnum.Cut:
                case UvConditionEnum.Cut400Low:
                case UvConditionEnum.Cut420Low:
                case UvConditionEnum.Unknown:
                case UvConditionEnum.XCutN:
                case UvConditionEnum.XCutL:
                case UvConditionEnum.Full:
                case UvConditionEnum.FullN:
                case UvConditionEnum.FullL:
                    return false;
                case UvConditionEnum.Cut400N:
                case UvConditionEnum.Cut400L:
                case UvConditionEnum.Cut420N:
                case UvConditionEnum.Cut420L:
                case UvConditionEnum.Adjust:
                    return true;
            }

            throw new ArgumentException($"{uvCondition}");
        }

        /// <summary>
        /// Uses the same explicit listing with no default branch. A new enum member must be added
        /// here, in IsCutGroup and in CreateUvCondition, or an instance holding it will throw when
        /// it is constructed or grouped.
        /// </summary>
        private static bool IsUvAdjustOrUvControlGroup(UvConditionEnum uvCondition)
        {
            switch (uvCondition)
            {
                case UvConditionEnum.Adjust:
                case UvConditionEnum.Cut400N:
                case UvConditionEnum.Cut400L:
                case UvConditionEnum.Cut420N:
                case UvConditionEnum.Cut420L:
                    return true;

                case UvConditionEnum.Unknown:
                case UvConditionEnum.XCutN:
                case UvConditionEnum.XCutL:
                case UvConditionEnum.Full:
                case UvConditionEnum.FullN:
                case UvConditionEnum.FullL:
                case UvConditionEnum.Cut400:
                case UvConditionEnum.Cut420:
                case UvConditionEnum.Cut:
                case UvConditionEnum.Cut400Low:
                case UvConditionEnum.Cut420Low:
                    return false;
            }

            throw new ArgumentException($"{uvCondition}");
        }



        /// <summary>
        /// Translated on every read, so the text follows whatever TheGlobalization.Default.T
        /// returns at that moment.
        /// </summary>
        public override string DispString => TheGlobalization.Default.T(_idstring.Value);

        /// <summary>
        /// Instance shortcut for the static classifier, applied to this condition's own Value.
        /// </summary>
        public bool IsCutGroup() => IsCutGroup(Value);

        public IUvConditionDTO ToDTO()
        {
            return new UvConditionDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }

        /// <summary>
        /// Returns the text cached at construction without translating it again.
        /// </summary>
        public string DispGroupTraitString()
        {
            return _dispStringForGroupTrait;
        }

        /// <summary>
        /// Conditions in the IsCutGroup set get the UvAdjustExecute text. Conditions outside both
        /// classifier sets, such as Full or Cut400, get the AllExecute text.
        /// </summary>
        private void SetDispStringForGrouptrait()
        {

            if (IsCutGroup(Value))
            {
                _dispStringForGroupTrait = TheGlobalization.Default.T(Resources.UvCondition_UvAdjustExecute);
            }
            else if (IsUvAdjustOrUvControlGroup(Value))
            {
                _dispStringForGroupTrait = TheGlobalization.Default.T(Resources.UvCondition_UVExecute);
            }
            else
            {
                _dispStringForGroupTrait = TheGlobalization.Default.T(Resources.UvCondition_AllExecute);
            }
        }
    }
}
