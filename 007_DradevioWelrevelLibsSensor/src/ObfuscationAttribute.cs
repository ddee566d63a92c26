/*
 * Declares a custom attribute that can be applied to an assembly and to most member kinds. It may
 * appear several times on one target and is not inherited by derived classes. It holds four
 * settings as plain properties over private fields.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Enum
                | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method
                | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Struct,
                AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    bool m_applyToMembers;
    bool m_exclude;
    string m_feature;
    bool m_strip;

    /// <summary>
    /// Defaults when no named arguments are given: the three flags are true and Feature is "all".
    /// </summary>
    public ObfuscationAttribute()
    {
        m_applyToMembers = true;
        m_exclude = true;
        m_feature = "all";
        m_strip = true;
    }

    public bool ApplyToMembers { get { return m_applyToMembers; } set { m_applyToMembers = value; } }
    public bool Exclude { get { return m_exclude; } set { m_exclude = value; } }
    public string Feature { get { return m_feature; } set { m_feature = value; } }
    public bool StripAfterObfuscation { get { return m_strip; } set { m_strip = value; } }
}
