/*
 * Models the specular component setting as a Component-scoped property over SpecularComponentEnum,
 * with three shared instances, one per enum member, and localized display text from
 * _idsDictionary. FromDTO maps a version 1 DTO's enum value back onto one of those shared
 * instances through CreateSpecularComponent, and ToDTO writes the value out as a version 1 DTO.
 * Through IGroupTraitable the same display text serves as the group trait string.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class SpecularComponent : PropertyBase<SpecularComponentEnum>, IGroupTraitable
    {
        
        public static readonly SpecularComponent NotAvailable = new SpecularComponent(SpecularComponentEnum.Unknown);
        
        public static readonly SpecularComponent SCI = new SpecularComponent(SpecularComponentEnum.SCI);
        
        public static readonly SpecularComponent SCE = new SpecularComponent(SpecularComponentEnum.SCE);
        
        private static readonly Dictionary<SpecularComponentEnum, IDString> _idsDictionary = new Dictionary<SpecularComponentEnum, IDString> {
                {
                    SpecularComponentEnum.Unknown,
                    Resources.SpecularComponent_NotAvailable},
                {
                    SpecularComponentEnum.SCI,
                    Resources.SpecularComponent_SCI},
                {
                    SpecularComponentEnum.SCE,
                    Resources.SpecularComponent_SCE}};
        
        /// <summary>
        /// Reports Component, the same scope the constructor hands to the base.
        /// </summary>
        public PropertyScope Scope
        {
            get
            {
                return PropertyScope.Component;
            }
        }
        
        private SpecularComponent(SpecularComponentEnum e) : 
                base(PropertyCode.SpecularComponent, PropertyScope.Component, e)
        {
        }
        
        public override string DispString
        {
            // Each enum member used by the static instances has a key, and instances come only
            // from those fields, so the assertion fails only for an enum value outside the three.
            get
            {
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(this.Value), Resources.DEBUG, "Value not found in _idsDictionary", 51);
                return TheGlobalization.Default.T(_idsDictionary[this.Value]);
            }
        }
        
        /// <summary>
        /// Null raises InvalidReadDataApplicationException; versions other than 1 raise
        /// NotImplementedException.
        /// </summary>
        public static SpecularComponent FromDTO(ISpecularComponentDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("SpecularComponent", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static SpecularComponent FromDTO_V1(ISpecularComponentDTO dto)
        {
            SpecularComponentDTO_V1 dto_V = (dto as SpecularComponentDTO_V1);
            if ((dto is SpecularComponentDTO_V1))
            {
                // Returns a shared instance instead of building one, so a DTO-read value is the
                // same object as NotAvailable, SCI or SCE.
                return CreateSpecularComponent(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        private static SpecularComponent CreateSpecularComponent(SpecularComponentEnum specularComponent)
        {
            switch (specularComponent)
            {
                case SpecularComponentEnum.Unknown:
                    return SpecularComponent.NotAvailable;
                case SpecularComponentEnum.SCI:
                    return SpecularComponent.SCI;
                case SpecularComponentEnum.SCE:
                    return SpecularComponent.SCE;
            }
            // Reached for an enum value outside the three members, such as an integer cast to
            // SpecularComponentEnum that the switch does not match.
            throw new ArgumentException(string.Format("specularComponent {0} is invalid", specularComponent));
        }
        
        public ISpecularComponentDTO ToDTO()
        {
            return new SpecularComponentDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
        
        public string DispGroupTraitString()
        {
            return this.DispString;
        }
    }
}
