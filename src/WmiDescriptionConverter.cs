/*
 * Supplies a text label for WmiObject values. The label is the value of the first property named
 * by one key. If there is none, it is the value of the property named by a second key. Failing
 * that, it is the value of the first property that carries a qualifier named by a third key. If
 * nothing matches, the label is an empty string, and any other value type goes to the base
 * converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Management;

namespace App
{
	internal sealed class WmiDescriptionConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is WmiObject)
			{
				WmiObject wmiObject = (WmiObject)value;

				foreach (PropertyData property in wmiObject.Properties)
				{
					if (property.Name == ResourceStrings.GetKey(10902))
					{
						// A property with a null value gives an empty label here.
						return Convert.ToString(property.Value);
					}
				}

				foreach (PropertyData property in wmiObject.Properties)
				{
					if (property.Name == ResourceStrings.GetKey(11049))
					{
						return Convert.ToString(property.Value);
					}
				}

				foreach (PropertyData property in wmiObject.Properties)
				{
					// Properties are scanned in order, along with each one's qualifiers. The first
					// matching qualifier ends the search, even when its property's value is empty.
					foreach (QualifierData qualifier in property.Qualifiers)
					{
						if (qualifier.Name.Equals(ResourceStrings.GetKey(11054), (StringComparison)Constants.GetResourceId(14068)))
						{
							if (string.IsNullOrEmpty(Convert.ToString(property.Value)))
							{
								return string.Empty;
							}
							return Convert.ToString(property.Value);
						}
					}
				}

				return string.Empty;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
