/*
 * Declares an attribute with four settable options whose defaults are set in field initializers.
 * It may appear several times on assemblies, types, members, events, delegates and parameters, and
 * Inherited=false keeps it from passing to derived types.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Delegate | AttributeTargets.Parameter | AttributeTargets.Struct, AllowMultiple=true, Inherited=false)]
public sealed class ObfuscationAttribute : Attribute
{
	/// <summary>
	/// The defaults are true, true, "code;rename" and true, and each holds until a named argument
	/// overrides it.
	/// </summary>
	private bool m_applyToMembers = true;
	private bool m_exclude = true;
	private string m_feature = "code;rename";
	private bool m_strip = true;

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
}
