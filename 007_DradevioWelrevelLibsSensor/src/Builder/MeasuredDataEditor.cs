/*
 * Edits the property dictionaries held by the measured items inside a MeasuredData's banks, then
 * rebuilds the data's bank grouping. The public methods pass the data's banks down through
 * per-bank and per-item overloads. The per-item overloads reach a non-public dictionary field by
 * reflection and change it in place. After each edit, ChangeBank calls a builder type found by
 * name and writes its results back into private fields of the MeasuredData. A static cache of
 * FieldInfo lookups is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Builder
{
	public class MeasuredDataEditor
	{
		/// <summary>
		/// Keyed by field name only, so the first type looked up for a name fixes the entry for all
		/// later types; a null lookup result is stored too.
		/// </summary>
		private static Dictionary<string, FieldInfo> _fInfoDic = new Dictionary<string, FieldInfo>();

		public bool ReplaceDataProperty(MeasuredData measuredData, IProperty property)
		{
			// A null fromProperty makes each item store the property under its own ID, adding it
			// or overwriting whatever was there.
			bool result = ReplaceDataProperty(measuredData, fromProperty: null, property);
			ChangeBank(measuredData);
			return result;
		}

		public bool ReplaceDataProperty(MeasuredData measuredData, IProperty fromProperty, IProperty toProperty)
		{
			// Returns true only when every edited item accepted the change; the bank rebuild runs
			// either way.
			bool result = ReplaceProperty(measuredData.Banks, fromProperty, toProperty);
			ChangeBank(measuredData);
			return result;
		}

		public bool RemoveDataProperty(MeasuredData measuredData, PropertyCode propertyCode)
		{
			// Returns false if any item lacked the code; the rebuild still runs.
			bool result = RemoveProperty(measuredData.Banks, propertyCode);
			ChangeBank(measuredData);
			return result;
		}

		private bool ReplaceProperty(IEnumerable<IBank> banks, IProperty fromProperty, IProperty toProperty)
		{
			bool allReplaced = true;
			foreach (IBank bank in banks)
			{
				// Banks that are neither Spectrum nor ColorBank keep true and don't affect the
				// result, and the loop doesn't stop at a failure, so every bank is still edited.
				bool replaced = true;
				if (bank is Spectrum)
				{
					replaced = ReplaceProperty((Spectrum)bank, fromProperty, toProperty);
				}
				else if (bank is ColorBank)
				{
					replaced = ReplaceProperty((ColorBank)bank, fromProperty, toProperty);
				}
				if (allReplaced && !replaced)
				{
					allReplaced = false;
				}
			}
			return allReplaced;
		}

		private bool ReplaceProperty(ColorBank colorBank, IProperty fromProperty, IProperty toProperty)
		{
			bool allReplaced = true;
			foreach (ColorXYZ item in colorBank)
			{
				// For example, with three colors where only the second lacks fromProperty, the
				// method returns false but the first and third are still changed.
				bool replaced = ReplaceProperty(item, fromProperty, toProperty);
				if (allReplaced && !replaced)
				{
					allReplaced = false;
				}
			}
			return allReplaced;
		}

		private bool ReplaceProperty(MeasuredColorBase measuredColorBase, IProperty fromProperty, IProperty toProperty)
		{
			bool result;
			try
			{
				FieldInfo fieldInfo = GetFieldInfo(measuredColorBase, "properties");
				if (fieldInfo == null)
				{
					result = false;
				}
				else
				{
					Dictionary<PropertyCode, IProperty> properties = (Dictionary<PropertyCode, IProperty>)fieldInfo.GetValue(measuredColorBase);
					PropertyCode? propertyCode = null;
					// The dictionary must hold this same instance under fromProperty.ID; interface
					// == compares references, so an equal but separate object fails.
					if (fromProperty != null && properties.TryGetValue(fromProperty.ID, out IProperty value) && value == fromProperty)
					{
						// toProperty is then stored under fromProperty.ID, not under its own ID.
						propertyCode = fromProperty.ID;
					}
					else if (fromProperty == null)
					{
						propertyCode = toProperty.ID;
					}
					if (!propertyCode.HasValue)
					{
						result = false;
					}
					else
					{
						// Removing first keeps Add from throwing on an existing key; Remove does
						// nothing when the key is absent.
						properties.Remove(propertyCode.Value);
						properties.Add(propertyCode.Value, toProperty);
						result = true;
					}
				}
			}
			catch (Exception)
			{
				// Any exception, such as a null toProperty with a null fromProperty or a field
				// that fails the cast, reports false for this item.
				result = false;
			}
			return result;
		}

		private FieldInfo GetFieldInfo(MeasuredColorBase measuredColorBase, string fieldName)
		{
			FieldInfo fieldInfo = null;
			if (!_fInfoDic.TryGetValue(fieldName, out fieldInfo))
			{
				BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.NonPublic;
				// Only the direct base type of the runtime type is searched, so the field must be
				// declared there; the fallback takes the first non-public instance field of the
				// dictionary type.
				fieldInfo = measuredColorBase.GetType().BaseType.GetField(fieldName, bindingAttr);
				if (fieldInfo == null)
				{
					fieldInfo = measuredColorBase.GetType().BaseType.GetFields(bindingAttr).Where((FieldInfo x) => x.FieldType == typeof(Dictionary<PropertyCode, IProperty>))
						.FirstOrDefault();
				}
				// A null result is cached as well, so later calls return null without searching
				// again.
				_fInfoDic.Add(fieldName, fieldInfo);
			}
			return fieldInfo;
		}

		private FieldInfo GetFieldInfo<T>(MeasuredData measuredData, string fieldName)
		{
			FieldInfo fieldInfo = null;
			if (!_fInfoDic.TryGetValue(fieldName, out fieldInfo))
			{
				BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.NonPublic;
				// Searches the runtime type itself rather than its base; the fallback takes the
				// first non-public instance field whose type is T.
				fieldInfo = measuredData.GetType().GetField(fieldName, bindingAttr);
				if (fieldInfo == null)
				{
					fieldInfo = measuredData.GetType().GetFields(bindingAttr).Where((FieldInfo x) => x.FieldType == typeof(T))
						.FirstOrDefault();
				}
				_fInfoDic.Add(fieldName, fieldInfo);
			}
			return fieldInfo;
		}

		private bool RemoveProperty(IEnumerable<IBank> banks, PropertyCode propertyCode)
		{
			bool allRemoved = true;
			foreach (IBank bank in banks)
			{
				bool removed = true;
				if (bank is Spectrum)
				{
					removed = RemoveProperty((Spectrum)bank, propertyCode);
				}
				else if (bank is ColorBank)
				{
					removed = RemoveProperty((ColorBank)bank, propertyCode);
				}
				if (allRemoved && !removed)
				{
					allRemoved = false;
				}
			}
			return allRemoved;
		}

		private bool RemoveProperty(ColorBank colorBank, PropertyCode propertyCode)
		{
			bool allRemoved = true;
			foreach (ColorXYZ item in colorBank)
			{
				bool removed = RemoveProperty(item, propertyCode);
				if (allRemoved && !removed)
				{
					allRemoved = false;
				}
			}
			return allRemoved;
		}

		private bool RemoveProperty(MeasuredColorBase measuredColorBase, PropertyCode propertyCode)
		{
			bool result;
			try
			{
				FieldInfo fieldInfo = GetFieldInfo(measuredColorBase, "properties");
				if (fieldInfo == null)
				{
					result = false;
				}
				else
				{
					Dictionary<PropertyCode, IProperty> dictionary = (Dictionary<PropertyCode, IProperty>)fieldInfo.GetValue(measuredColorBase);
					// An item without the code counts as a failure for the overall result.
					if (!dictionary.TryGetValue(propertyCode, out IProperty _))
					{
						result = false;
					}
					else
					{
						dictionary.Remove(propertyCode);
						result = true;
					}
				}
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		private void ChangeBank(MeasuredData measuredData)
		{
			try
			{
				// If the type or the MakeBank method can't be found or invoked, the resulting
				// exception is caught below.
				Type type = typeof(MeasuredData).Assembly.GetType("DradeVio.Welrevel.Libs.Core.Builder.MakeBankBuilder");
				object makeBankBuilder = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null).Invoke(new object[0]);
				MethodInfo method = type.GetMethod("MakeBank");
				// MakeBank receives all spectra, the colors of every color bank flattened into one
				// sequence, and PropertyCode.Null; it returns a three-item tuple.
				Tuple<GroupTraitCollection, Dictionary<GroupTrait, int>, List<IBank>> tuple = (Tuple<GroupTraitCollection, Dictionary<GroupTrait, int>, List<IBank>>)method.Invoke(makeBankBuilder, new object[3]
				{
					measuredData.Spectrums,
					measuredData.Colors.SelectMany((ColorBank x) => x.ToList()),
					PropertyCode.Null
				});
				// The tuple items are written back in order; if one write fails, the fields
				// already set keep their new values.
				GetFieldInfo<GroupTraitCollection>(measuredData, "groupTraitCollection").SetValue(measuredData, tuple.Item1);
				GetFieldInfo<GroupTraitCollection>(measuredData, "groupAttribute").SetValue(measuredData, tuple.Item2);
				GetFieldInfo<GroupTraitCollection>(measuredData, "bankSlot").SetValue(measuredData, tuple.Item3);
			}
			catch (Exception ex)
			{
				// Failures are only logged as warnings and not rethrown, so callers still get the
				// edit result.
				TheLogger.Warning(ex.Message, "DradeVio.Welrevel.Libs.Sensor.Builder.MeasuredDataEditor.ChangeBank", "MeasuredDataEditor", 292);
			}
		}
	}
}
