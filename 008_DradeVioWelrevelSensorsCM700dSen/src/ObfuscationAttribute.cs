/*
 * Declares an attribute that may appear several times on an assembly, class, struct, interface,
 * enum or delegate, or on a field, property, method, event or parameter. It is not inherited by
 * derived types. It only stores four settings, each a plain property over a private field, and has
 * no behaviour of its own.
 */
using System;
using MethodDecorator.Fody.Interfaces;

[AttributeUsage(AttributeTargets.Assembly |
AttributeTargets.Class |
AttributeTargets.Delegate |
AttributeTargets.Enum |
AttributeTargets.Event |
AttributeTargets.Field |
AttributeTargets.Interface |
AttributeTargets.Method |
AttributeTargets.Parameter |
AttributeTargets.Property |
AttributeTargets.Struct,
AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    private bool m_applyToMembers;
    private bool m_exclude;
    private string m_feature;
    private bool m_strip;
    public bool ApplyToMembers
    {
        get { return m_applyToMembers; }
        set { m_applyToMembers = value; }
    }
    public bool Exclude
    {
        get { return m_exclude; }
        set { m_exclude = value; }
    }
    public string Feature
    {
        get { return m_feature; }
        set { m_feature = value; }
    }
    public bool StripAfterObfuscation
    {
        get { return m_strip; }
        set { m_strip = value; }
    }
    /// <summary>
    /// These are the values a usage gets when it sets no named argument: all three flags are true
    /// and Feature is "all".
    /// </summary>
    public ObfuscationAttribute()
    {
        m_applyToMembers = true;
        m_exclude = true;
        m_feature = "all";
        m_strip = true;
    }
}
