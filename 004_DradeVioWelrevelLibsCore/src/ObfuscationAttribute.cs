/*
 * Declares a sealed attribute in the global namespace. It may be applied repeatedly to assemblies,
 * types, methods, properties, fields, events, parameters and delegates, and it is not inherited by
 * derived targets. It only stores three boolean flags and one string, each as a plain property
 * over a private field; nothing in the class reads them.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    private bool m_applyToMembers;
    private bool m_exclude;
    private string m_feature;
    private bool m_strip;
    public bool ApplyToMembers
    {
        get
        {
            return this.m_applyToMembers;
        }
        set
        {
            this.m_applyToMembers = value;
        }
    }
    public bool Exclude
    {
        get
        {
            return this.m_exclude;
        }
        set
        {
            this.m_exclude = value;
        }
    }
    public string Feature
    {
        get
        {
            return this.m_feature;
        }
        set
        {
            this.m_feature = value;
        }
    }
    public bool StripAfterObfuscation
    {
        get
        {
            return this.m_strip;
        }
        set
        {
            this.m_strip = value;
        }
    }
    /// <summary>
    /// A bare use of the attribute gets all three flags set to true and the feature string set to
    /// "all".
    /// </summary>
    public ObfuscationAttribute()
    {
        this.m_applyToMembers = true;
        this.m_exclude = true;
        this.m_feature = "all";
        this.m_strip = true;
    }
}
