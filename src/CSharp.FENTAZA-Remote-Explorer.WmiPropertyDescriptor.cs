/*
 * Describes one WMI property of a wrapped WmiObject through the System.ComponentModel
 * PropertyDescriptor contract. The constructor fixes the category from the PropertyData. Value
 * access goes through the component, cast to ManagementBaseObject and indexed by the same name
 * passed to the base constructor. GetValue wraps embedded management objects, singly or as arrays,
 * in new WmiObject instances. Description assembles text from the CIM type code, a flag, the
 * current value and qualifiers. Those qualifiers come from the property's own data or from a
 * ManagementClass built from the owner's BaseObject.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
namespace App
{
	/// <summary>
	/// The class-level type converter applies to the descriptor type itself, not to the property
	/// values it exposes.
	/// </summary>
	[TypeConverterAttribute(typeof(WmiDescriptionConverter))]
	internal sealed class WmiPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Set exactly once in the constructor, choosing between two resource strings, and returned
		/// unchanged by Category.
		/// </summary>
		protected string categoryName;
		private readonly PropertyData propertyData;
		/// <summary>
		/// The owner supplies ComponentType and, through its BaseObject, the class whose qualifiers
		/// Description reads.
		/// </summary>
		private readonly WmiObject wmiObject;
		/// <summary>
		/// The value SharedHolder102 derives from the PropertyData becomes the descriptor name;
		/// GetValue and SetValue reuse it as the indexer key, so both must stay in step.
		/// </summary>
		public WmiPropertyDescriptor(WmiObject owner, PropertyData property) : base(SharedHolder102.Invoke(property), AttributeCache.Attributes)
		{
			wmiObject = owner;
			propertyData = property;
			// Only an exact match against one resource key selects the first category; every other
			// value falls to the second.
			if (ExplorerSlot110.Invoke(AnchorPoint.Invoke(propertyData), ResourceStrings.GetKey(11268)))
			{
				categoryName = ResourceStrings.GetKey(11287);
				return;
			}
			categoryName = ResourceStrings.GetKey(11322);
		}
		public override string Category
		{
			get
			{
				return categoryName;
			}
		}
		public override Type ComponentType
		{
			get
			{
				return DrawerPlinth.Invoke(wmiObject);
			}
		}
		public override string Description
		{
			get
			{
				string description;
				// Values that are management objects, or whose type code equals one constant, get
				// a description read from a single qualifier on the property's own data.
				if (ManagementBaseObjectAsserter.AsManagementBaseObject(Holder135.Invoke(propertyData)) != null || (int)InstanceHolder1182.Invoke(propertyData) == Constants.GetResourceId(14120))
				{
					try
					{
						description = InstanceHolder068.Invoke(ResourceStrings.GetKey(11061), QualifierValueGetter.Invoke(QualifierLookup.Invoke(StatusIndicator.Invoke(propertyData), ResourceStrings.GetKey(11080))));
					}
					catch
					{
						description = ResourceStrings.GetKey(11095);
					}
					return description;
				}
				// Other types build text starting from the formatted type code, extended step by
				// step below.
				string text = InstanceHolder068.Invoke(ResourceStrings.GetKey(11126), InstanceHolder1182.Invoke(propertyData));
				// The same flag is passed to MapCimType in GetPropertyType, so the two paths agree
				// on it.
				if (SingletonHolder143.Invoke(propertyData))
				{
					text = StaticHolder123.Invoke(text, ResourceStrings.GetKey(11141));
				}
				// The current value is appended only for one type code, a non-null value and the
				// flag being false, after going through ConvertWmiValue.
				if ((int)InstanceHolder1182.Invoke(propertyData) == Constants.GetResourceId(14124))
				{
					if (Holder135.Invoke(propertyData) != null)
					{
						if (!SingletonHolder143.Invoke(propertyData))
						{
							text = StringFormatter.Invoke(text, ResourceStrings.GetKey(11148), ConvertWmiValue(propertyData));
						}
					}
				}
				string qualifierText = "";
				try
				{
					// Qualifiers are read from a ManagementClass built from the owner's
					// BaseObject, looking the property up by name, rather than from propertyData.
					ManagementClass managementClass = ManagementClassFactory.Invoke(KeyRing.Invoke(wmiObject.BaseObject));
					Holder81.Invoke(OptionsGetter.Invoke(managementClass), Constants.GetResourceId(14128) != 0);
					QualifierData qualifier;
					QualifierDataCollection.QualifierDataEnumerator enumerator = MatrixHolder.Invoke(StatusIndicator.Invoke(SingletonHolder41.Invoke(SharedHolder003.Invoke(managementClass), SharedHolder102.Invoke(propertyData))));
					try
					{
						// Later matches overwrite qualifierText, so the last matching qualifier
						// wins; the other two names append lines to text immediately.
						while (EnumeratorMover.Invoke(enumerator))
						{
							qualifier = InstanceHolder003.Invoke(enumerator);
							if (ExplorerSlot110.Invoke(QualifierNameGetter.Invoke(qualifier), ResourceStrings.GetKey(10934)))
							{
								qualifierText = BlockPool.Invoke(QualifierValueGetter.Invoke(qualifier));
							}
							if (ExplorerSlot110.Invoke(QualifierNameGetter.Invoke(qualifier), ResourceStrings.GetKey(11037)))
							{
								text = Aligner.Invoke(text, NewLineProvider.Invoke(), ResourceStrings.GetKey(11191));
							}
							if (ExplorerSlot110.Invoke(QualifierNameGetter.Invoke(qualifier), ResourceStrings.GetKey(11218)))
							{
								object current = text;
								// The four assigned slots are combined in order: the current text,
								// a new line, a label, then the qualifier value.
								object[] parts = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(14132));
								parts[Constants.GetResourceId(14136)] = current;
								parts[Constants.GetResourceId(14140)] = NewLineProvider.Invoke();
								parts[Constants.GetResourceId(14144)] = ResourceStrings.GetKey(11241);
								parts[Constants.GetResourceId(14148)] = QualifierValueGetter.Invoke(qualifier);
								text = SelfHolder902.Invoke(parts);
							}
						}
					}
					finally
					{
						// The enumerator is disposed even when the loop throws, before the outer
						// catch runs.
						IDisposable disposable = DisposableCast.TryCastToIDisposable(enumerator);
						if (disposable != null)
						{
							Holder143.Invoke(disposable);
						}
					}
				}
				catch (Exception)
				{
					qualifierText = "";
				}
				// The captured text goes on its own line, depending on how it compares with the
				// empty string.
				if (EmptyChecker.Invoke(qualifierText, ""))
				{
					text = Aligner.Invoke(text, NewLineProvider.Invoke(), qualifierText);
				}
				return text;
			}
		}
		public override string DisplayName
		{
			get
			{
				string name = SharedHolder102.Invoke(propertyData);
				QualifierData qualifier;
				QualifierDataCollection.QualifierDataEnumerator enumerator = MatrixHolder.Invoke(StatusIndicator.Invoke(propertyData));
				try
				{
					while (EnumeratorMover.Invoke(enumerator))
					{
						qualifier = InstanceHolder003.Invoke(enumerator);
						// Each qualifier matching this name adds the prefix again, so the prefix
						// can repeat.
						if (ExplorerSlot110.Invoke(QualifierNameGetter.Invoke(qualifier), ResourceStrings.GetKey(11054)))
						{
							name = StaticHolder123.Invoke(ResourceStrings.GetKey(10576), name);
						}
					}
				}
				finally
				{
					IDisposable disposable = DisposableCast.TryCastToIDisposable(enumerator);
					if (disposable != null)
					{
						Holder143.Invoke(disposable);
					}
				}
				return name;
			}
		}
		public override bool IsReadOnly
		{
			get
			{
				return Constants.GetResourceId(14152) != 0;
			}
		}
		public override Type PropertyType
		{
			get
			{
				return GetPropertyType();
			}
		}
		public override bool CanResetValue(object component)
		{
			return Constants.GetResourceId(14156) != 0;
		}
		public Type GetPropertyType()
		{
			// Only for this type code is the runtime value checked, testing the most derived type
			// first so ManagementClass is not reported as ManagementObject.
			if ((int)InstanceHolder1182.Invoke(propertyData) == Constants.GetResourceId(14160))
			{
				if (ManagementBaseObjectAsserter.AsManagementBaseObject(Holder135.Invoke(propertyData)) != null)
				{
					if (ManagementClassCast.TryCastToManagementClass(Holder135.Invoke(propertyData)) != null)
					{
						return QueueHolder.Invoke(ManagementClassHandleGetter.GetManagementClassTypeHandle());
					}
					if (ManagementObjectAsserter.AsManagementObject(Holder135.Invoke(propertyData)) != null)
					{
						return QueueHolder.Invoke(ManagementObjectHandleGetter.GetManagementObjectHandle());
					}
					return QueueHolder.Invoke(ManagementBaseObjectHandleGetter.GetManagementBaseObjectHandle());
				}
			}
			// All other cases map the CIM type and flag through the shared WmiObject mapping.
			return WmiObject.MapCimType(InstanceHolder1182.Invoke(propertyData), SingletonHolder143.Invoke(propertyData));
		}
		public override object GetValue(object component)
		{
			object value = ComponentCaster.CastToManagementBaseObject(component)[SharedHolder102.Invoke(propertyData)];
			// Arrays of management objects are copied into a fresh WmiObject array of the same
			// length, wrapping each element.
			if (ManagementObjectArrayCast.TryCastToManagementObjectArray(value) != null)
			{
				ManagementBaseObject[] objects = ObjectArrayCast.CastToManagementBaseObjectArray(value);
				WmiObject[] wrappers = ReferencedTypeArrayFactory.CreateReferencedTypeArray((int)ManagementBaseObjectArrayLength.GetManagementBaseObjectArrayLength(objects));
				int index = Constants.GetResourceId(14164);
				while (index < (int)ManagementBaseObjectArrayLength.GetManagementBaseObjectArrayLength(objects))
				{
					wrappers[index] = new WmiObject(objects[index]);
					index += Constants.GetResourceId(14168);
				}
				return wrappers;
			}
			// A single embedded object is wrapped the same way; primitives and other values are
			// returned unchanged.
			if (ManagementBaseObjectAsserter.AsManagementBaseObject(value) != null)
			{
				ManagementBaseObject baseObject = ManagementBaseObjectCaster.CastToManagementBaseObject(value);
				WmiObject wrapper = new WmiObject(baseObject);
				return wrapper;
			}
			return value;
		}
		public override void ResetValue(object component)
		{
		}
		/// <summary>
		/// The value is written straight into the component's indexer with no conversion, so
		/// wrapped WmiObject values are not unwrapped here.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			ComponentCaster.CastToManagementBaseObject(component)[SharedHolder102.Invoke(propertyData)] = value;
		}
		public override bool ShouldSerializeValue(object component)
		{
			return Constants.GetResourceId(14172) != 0;
		}
		/// <summary>
		/// Shared by Description to render the value, this returns the raw value unless its type
		/// code matches one constant.
		/// </summary>
		protected static object ConvertWmiValue(PropertyData property)
		{
			object result = Holder135.Invoke(property);
			if ((int)InstanceHolder1182.Invoke(property) == Constants.GetResourceId(14176))
			{
				if (Holder135.Invoke(property) != null)
				{
					string text = BlockPool.Invoke(Holder135.Invoke(property));
					try
					{
						// The string form is cut into seven pieces, each parsed as an integer,
						// with the last divided by a constant, to build a DateTime.
						result = new DateTime(ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14180), Constants.GetResourceId(14184))), ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14188), Constants.GetResourceId(14192))), ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14196), Constants.GetResourceId(14200))), ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14204), Constants.GetResourceId(14208))), ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14212), Constants.GetResourceId(14216))), ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14220), Constants.GetResourceId(14224))), ComponentHolder053.Invoke(StringReplacer.Invoke(text, Constants.GetResourceId(14228), Constants.GetResourceId(14232))) / Constants.GetResourceId(14236), (DateTimeKind)Constants.GetResourceId(14240));
					}
					catch (ArgumentOutOfRangeException)
					{
						result = text;
					}
					catch (FormatException)
					{
						result = text;
					}
				}
			}
			return result;
		}
	}
}
