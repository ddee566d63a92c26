/*
 * Holds a user-defined equation for JSON exchange: an ID, the equation text, a name, a comment, a
 * lock flag, and three string-keyed dictionaries of list items, group traits and used illuminant
 * IDs. Every data member is a settable property. The single constructor fills them all and fixes
 * Version at 1, which is not serialized.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("UserEquation")]
public class UserEquationDTO_V1 : IUserEquationDTO, IWelrevelSerializable
{
    [JsonProperty("ID")]
    public Guid ID
    {
        get { return _id; }
        set { _id = value; }
    }

    Guid _id;

    [JsonProperty("Equation")]
    public string Equation
    {
        get { return _equation; }
        set { _equation = value; }
    }

    string _equation;

    [JsonProperty("Name")]
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    string _name;

    [JsonProperty("Comment")]
    public string Comment
    {
        get { return _comment; }
        set { _comment = value; }
    }

    string _comment;

    [JsonProperty("IsLocked")]
    public bool IsLocked
    {
        get { return _isLocked; }
        set { _isLocked = value; }
    }

    bool _isLocked;

    /// <summary>
    /// As with any Dictionary keyed by string under the default comparer, keys are unique and
    /// compared ordinally, so "A" and "a" are separate entries.
    /// </summary>
    [JsonProperty("ListItemList")]
    public Dictionary<string, IListItemDTO> ListItemList
    {
        get { return _listItemList; }
        set { _listItemList = value; }
    }

    Dictionary<string, IListItemDTO> _listItemList;

    [JsonProperty("GroupTraitList")]
    public Dictionary<string, IGroupTraitDTO> GroupTraitList
    {
        get { return _groupTraitList; }
        set { _groupTraitList = value; }
    }

    Dictionary<string, IGroupTraitDTO> _groupTraitList;

    [JsonProperty("UsedUserIlluminantList")]
    public Dictionary<string, Guid> UsedUserIlluminantList
    {
        get { return _usedUserIlluminantList; }
        set { _usedUserIlluminantList = value; }
    }

    Dictionary<string, Guid> _usedUserIlluminantList;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// The dictionaries are stored by reference, not copied, so later changes the caller makes to
    /// them show through this object. Null is accepted for each dictionary and each string.
    /// </summary>
    public UserEquationDTO_V1(Guid id, string equation, string name, string comment, bool isLocked, Dictionary<string, IListItemDTO> listItemList, Dictionary<string, IGroupTraitDTO> grouptTraitList, Dictionary<string, Guid> illuminantList)
    {
        ID = id;
        Equation = equation;
        Name = name;
        Comment = comment;
        IsLocked = isLocked;
        ListItemList = listItemList;
        GroupTraitList = grouptTraitList;
        UsedUserIlluminantList = illuminantList;
        _version = 1;
    }
}
