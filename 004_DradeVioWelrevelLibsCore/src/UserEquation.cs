/*
 * Holds a user-defined equation and its display form. Alongside it are a map from equation tokens
 * to colour-value items and a map of used user illuminants, and it converts to and from versioned
 * DTOs. The constructor builds the display string once, replacing each token key in the equation
 * text with that item's DispString. FromDTO dispatches on the stored version to one of three
 * readers, while ToDTO always writes version 3. The clone methods rebuild both dictionaries and go
 * through the same constructor, so the copy gets its own display string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core
{
    public class UserEquation
    {
        private readonly Guid _id;

        private readonly string _equation;

        /// <summary>
        /// Set once from _equation and _colorValueList; later changes to the exposed dictionary do
        /// not refresh it.
        /// </summary>
        private readonly string _dispEquation;

        private string _name;

        private string _comment;

        /// <summary>
        /// Only set by the constructor; the constructor without an ID always passes false.
        /// </summary>
        private readonly bool _isLocked;

        /// <summary>
        /// Keys are the tokens that ConvertToDispEquation searches for in the equation text; the
        /// dictionary instance given to the constructor is kept and exposed as is.
        /// </summary>
        private readonly Dictionary<string, ListItemContent> _colorValueList;

        private readonly Dictionary<string, Guid> _illuminantList;

        private bool _isUsedInDocument;

        /// <summary>
        /// A new, unlocked equation with a new ID.
        /// </summary>
        internal UserEquation(string equation, string name, string comment, Dictionary<string, ListItemContent> colorvalueList, Dictionary<string, Guid> illuminantList, bool isUsedInDocument)
            : this(Guid.NewGuid(), equation, name, comment, colorvalueList, illuminantList, false, isUsedInDocument)
        {
        }

        /// <summary>
        /// _dispEquation must be assigned last, because ConvertToDispEquation reads Equation and
        /// ColorValueList, which the earlier lines set.
        /// </summary>
        internal UserEquation(Guid id, string equation, string name, string comment, Dictionary<string, ListItemContent> colorvalueList, Dictionary<string, Guid> illuminantList, bool islocked = false, bool isUsedInDocument = false)
        {
            _id = id;
            _equation = equation;
            Name = name;
            Comment = comment;
            _colorValueList = colorvalueList;
            _illuminantList = illuminantList;
            _isLocked = islocked;
            IsUsedInDocument = isUsedInDocument;
            _dispEquation = ConvertToDispEquation();
        }

        public Guid ID
		{
			get
			{
				return _id;
			}
		}

        public string Equation
		{
			get
			{
				return _equation;
			}
		}

        public string DispEquation
		{
			get
			{
				return _dispEquation;
			}
		}

        public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				_comment = value;
			}
		}

		public bool IsLocked
		{
			get
			{
				return _isLocked;
			}
		}

		public Dictionary<string, ListItemContent> ColorValueList
		{
			get
			{
				return _colorValueList;
			}
		}

		public Dictionary<string, Guid> UsedUserIlluminantList
		{
			get
			{
				return _illuminantList;
			}
		}

		public bool IsUsedInDocument
		{
			get
			{
				return _isUsedInDocument;
			}
			set
			{
				_isUsedInDocument = value;
			}
		}

		/// <summary>
		/// Null input and any version other than 1, 2 or 3 both throw
		/// InvalidReadDataApplicationException; each reader also throws if the object is not the
		/// class for its version.
		/// </summary>
		public static UserEquation FromDTO(IUserEquationDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(Resources.HdoXmlReadingFailed, "");
			}
			int version = dto.Version;
			switch (version)
			{
			case 1:
				return FromDTO_V1(dto);
			case 2:
				return FromDTO_V2(dto);
			case 3:
				return FromDTO_V3(dto);
			default:
				throw new InvalidReadDataApplicationException(Resources.HdoXmlReadingFailed, "");
			}
		}

		/// <summary>
		/// Always emits the version 3 shape, converting each colour value with its own ToDTO; the
		/// illuminant dictionary passed on is this instance's own object, not a copy.
		/// </summary>
		public IUserEquationDTO ToDTO()
		{
			Dictionary<string, IListItemContentDTO> dic = new Dictionary<string, IListItemContentDTO>();
			foreach (KeyValuePair<string, ListItemContent> v in ColorValueList)
			{
				dic.Add(v.Key, v.Value.ToDTO());
			}
			return new UserEquationDTO_V3(ID, Equation, Name, Comment, IsLocked, dic, UsedUserIlluminantList, IsUsedInDocument);
		}

		private static UserEquation FromDTO_V1(IUserEquationDTO dto)
		{
			UserEquationDTO_V1 dto2 = dto as UserEquationDTO_V1;
			if (dto2 == null)
			{
				throw new InvalidReadDataApplicationException("UserEquationDTO_V1 is null.", "");
			}
			Dictionary<string, ListItemContent> list = new Dictionary<string, ListItemContent>();
			foreach (KeyValuePair<string, IListItemDTO> item in dto2.ListItemList)
			{
				// Finds the group trait with the same key; when none matches, FirstOrDefault
				// yields a default pair, so groupDto is null.
				IGroupTraitDTO groupDto = dto2.GroupTraitList.FirstOrDefault((KeyValuePair<string, IGroupTraitDTO> i) => i.Key == item.Key).Value;
				list.Add(item.Key, new ListItemContent(IListItemModelerFromDTO.FromDTO(item.Value, null), GroupTrait.FromDTO(groupDto)));
			}
			// Version 1 carries no IsUsedInDocument, so the constructor default of false applies.
			return new UserEquation(dto2.ID, dto2.Equation, dto2.Name, dto2.Comment, list, dto2.UsedUserIlluminantList, dto2.IsLocked);
		}

		private static UserEquation FromDTO_V2(IUserEquationDTO dto)
		{
			UserEquationDTO_V2 dto2 = dto as UserEquationDTO_V2;
			if (dto2 == null)
			{
				throw new InvalidReadDataApplicationException("UserEquationDTO_V1 is null.", "");
			}
			Dictionary<string, ListItemContent> list = new Dictionary<string, ListItemContent>();
			foreach (KeyValuePair<string, IListItemDTO> item in dto2.ListItemList)
			{
				IGroupTraitDTO groupDto = dto2.GroupTraitList.FirstOrDefault((KeyValuePair<string, IGroupTraitDTO> i) => i.Key == item.Key).Value;
				list.Add(item.Key, new ListItemContent(IListItemModelerFromDTO.FromDTO(item.Value, null), GroupTrait.FromDTO(groupDto)));
			}
			return new UserEquation(dto2.ID, dto2.Equation, dto2.Name, dto2.Comment, list, dto2.UsedUserIlluminantList, dto2.IsLocked, dto2.IsUsedInDocument);
		}

		private static UserEquation FromDTO_V3(IUserEquationDTO dto)
		{
			UserEquationDTO_V3 dto2 = dto as UserEquationDTO_V3;
			if (dto2 == null)
			{
				throw new InvalidReadDataApplicationException("UserEquationDTO_V1 is null.", "");
			}
			Dictionary<string, ListItemContent> list = new Dictionary<string, ListItemContent>();
			// Version 3 stores each colour value as one combined DTO, so no separate group-trait
			// lookup is made.
			foreach (KeyValuePair<string, IListItemContentDTO> item in dto2.ColorValueList)
			{
				list.Add(item.Key, ListItemContent.FromDTO(item.Value));
			}
			// IsUsedInDocument from a V3 record is passed on as stored.
			return new UserEquation(dto2.ID, dto2.Equation, dto2.Name, dto2.Comment, list, dto2.UsedUserIlluminantList, dto2.IsLocked, dto2.IsUsedInDocument);
		}

		/// <summary>
		/// The copy keeps the same ID; both dictionaries are new, so adding or removing entries on
		/// the copy leaves the original's dictionaries unchanged, but the ListItemContent values
		/// are added without being cloned.
		/// </summary>
		public UserEquation DeepClone()
		{
			Dictionary<string, ListItemContent> colors = new Dictionary<string, ListItemContent>();
			foreach (KeyValuePair<string, ListItemContent> item in ColorValueList)
			{
				colors.Add(item.Key.Clone() as string, item.Value);
			}
			Dictionary<string, Guid> dictionary = new Dictionary<string, Guid>();
			foreach (KeyValuePair<string, Guid> current in UsedUserIlluminantList)
			{
				dictionary.Add(current.Key.Clone() as string, current.Value);
			}
			return new UserEquation(ID, Equation, Name, Comment, colors, dictionary, IsLocked, IsUsedInDocument);
		}

		/// <summary>
		/// Same as DeepClone except that the copy gets a fresh Guid.
		/// </summary>
		public UserEquation DeepCloneWithNewID()
		{
			Dictionary<string, ListItemContent> colors = new Dictionary<string, ListItemContent>();
			foreach (KeyValuePair<string, ListItemContent> item in ColorValueList)
			{
				colors.Add(item.Key.Clone() as string, item.Value);
			}
			Dictionary<string, Guid> dictionary = new Dictionary<string, Guid>();
			foreach (KeyValuePair<string, Guid> current in UsedUserIlluminantList)
			{
				dictionary.Add(current.Key.Clone() as string, current.Value);
			}
			return new UserEquation(Guid.NewGuid(), Equation, Name, Comment, colors, dictionary, IsLocked, IsUsedInDocument);
		}

		/// <summary>
		/// For each illuminant in the collection, every colour value that references its GUID is
		/// updated from it; values with no match are left as they are.
		/// </summary>
		public void UpdateUserIlluminantIfNeed(UserIlluminantCollection userills)
		{
			foreach (UserIlluminantDocumentData item in userills.UserIlluminantList)
			{
				foreach (KeyValuePair<string, ListItemContent> item2 in from i in ColorValueList
				where i.Value.HasUserIlluminant(item.GUID)
				select i)
				{
					item2.Value.UpdateUserIlluminant(item);
				}
			}
		}

		/// <summary>
		/// Returns the illuminant data of the first colour value that references the GUID, in
		/// dictionary order; FirstOrDefault gives the default when none does.
		/// </summary>
		public UserIlluminantDocumentData GetUserIlluminant(string guid)
		{
			return (from i in ColorValueList
			where i.Value.HasUserIlluminant(guid)
			select i.Value.UserIlluminantData).FirstOrDefault();
		}

		/// <summary>
		/// A lazy query over ColorValueList with no de-duplication, so an illuminant used by two
		/// entries is yielded twice.
		/// </summary>
		public IEnumerable<UserIlluminantDocumentData> GetAllUsedUserIlluminant()
		{
			return from i in ColorValueList
			where i.Value.UserIlluminantData != null
			select i.Value.UserIlluminantData;
		}

		/// <summary>
		/// Looks only at UsedUserIlluminantList, not at the colour values, so it can disagree with
		/// GetAllUsedUserIlluminant if the two are not kept in step.
		/// </summary>
		public bool HasUserIlluminant()
		{
			return UsedUserIlluminantList.Count > 0;
		}

		/// <summary>
		/// Replacements run one after another in dictionary order, and each searches the whole
		/// current string, so text inserted by an earlier DispString is also searched for later
		/// keys. Example: equation "A+B" with A mapped to "L" and B to "a" becomes "L+B", then
		/// "L+a".
		/// </summary>
		private string ConvertToDispEquation()
		{
			string disp = Equation;
			foreach (KeyValuePair<string, ListItemContent> item in ColorValueList)
			{
				disp = disp.Replace(item.Key, item.Value.DispString);
			}
			return disp;
		}
	}
}
