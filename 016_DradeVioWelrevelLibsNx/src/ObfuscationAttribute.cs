/*
 * Declares a sealed attribute in the global namespace that may be applied more than once to
 * assemblies, types, members and parameters and is not inherited by derived classes; it only
 * stores four options with public getters and setters.
 */
using System;

// ReSharper disable once CheckNamespace
[AttributeUsage(
    AttributeTargets.Assembly
    | AttributeTargets.Class
    | AttributeTargets.Delegate
    | AttributeTargets.Enum
    | AttributeTargets.Event
    | AttributeTargets.Field
    | AttributeTargets.Interface
    | AttributeTargets.Method
    | AttributeTargets.Parameter
    | AttributeTargets.Property
    | AttributeTargets.Struct,
    AllowMultiple = true,
    Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    #region Constructors and Destructors

    public ObfuscationAttribute()
    {
        this.m_applyToMembers = true;
        this.m_exclude = true;
        this.m_feature = "all";
        this.m_strip = true;
    }

    #endregion

    #region Public Properties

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

    #endregion

    #region Fields

    /// <summary>
    /// These backing fields are set only by the constructor and the property setters.
    /// </summary>
    private bool m_applyToMembers;

    private bool m_exclude;

    private string m_feature;

    private bool m_strip;

    #endregion
}
