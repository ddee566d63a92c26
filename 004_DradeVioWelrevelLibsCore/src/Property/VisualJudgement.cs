/*
 * Represents a visual inspection judgement as a data-scoped property whose value is a Judgement.
 * Display text comes from a static table that maps each of the four listed Judgement members to a
 * resource id, translated on each read, while ToString gives the raw enum name. FromDTO returns
 * the shared static instance for the stored value. The constructor is public, though, so other
 * code can still create separate instances.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class VisualJudgement : PropertyBase<Judgement>
    {
        /// <summary>
        /// Static initializers run in textual order, so this table exists before the static
        /// instances below; DispString needs an entry for every Judgement a VisualJudgement may
        /// hold.
        /// </summary>
        private static readonly Dictionary<Judgement, IDString> _idsDictionary = new Dictionary<Judgement, IDString>()
        {
            { Judgement.NotApplicable, Resources.NotApplicable },
            { Judgement.OK, Resources.OK },
            { Judgement.NG, Resources.NG },
            { Judgement.Warning, Resources.Warning },
        };

        public static readonly VisualJudgement NotApplicable = new VisualJudgement(Judgement.NotApplicable);
        public static readonly VisualJudgement OK = new VisualJudgement(Judgement.OK);
        public static readonly VisualJudgement NG = new VisualJudgement(Judgement.NG);
        public static readonly VisualJudgement Warning = new VisualJudgement(Judgement.Warning);

        public VisualJudgement(Judgement e) :
            base(PropertyCode.VisualJudgement, PropertyScope.Data, e)
        {
            DoInvariantCheck();
        }

        public override string DispString
        {
            get
            {
                // Checks the table before the indexer, which throws KeyNotFoundException for a
                // missing key; the assertion reports ERROR032 with code 32.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value), Resources.ERROR032, "", 32);
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        public static VisualJudgement FromDTO(IVisualJudgementDTO dto)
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

        private static VisualJudgement FromDTO_V1(IVisualJudgementDTO dto)
        {
            VisualJudgementDTO_V1 concreteDTO = dto as VisualJudgementDTO_V1;
            if (!(dto is VisualJudgementDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            return CreateVisualJudgement(concreteDTO.Value);
        }

        /// <summary>
        /// Judgement values other than the four listed throw ArgumentException with the value as
        /// its message.
        /// </summary>
        private static VisualJudgement CreateVisualJudgement(Judgement visualJudgement)
        {
            switch (visualJudgement)
            {
                case Judgement.NotApplicable: return NotApplicable ;
                case Judgement.OK: return OK;
                case Judgement.Warning: return Warning;
                case Judgement.NG: return NG;
            }

            throw new ArgumentException($"{visualJudgement}");
        }

        
       
        public IVisualJudgementDTO ToDTO()
        {
            return new VisualJudgementDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }

        /// <summary>
        /// Returns the untranslated enum name, for example "NG", unlike DispString.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
