using System;
using System.ComponentModel;
using System.Management;

namespace App
{
    /// <summary>
    /// Shows a WMI object in a property grid: one WmiPropertyDescriptor per property, read from
    /// the object itself.
    /// </summary>
    [TypeConverter(typeof(WmiDescriptionConverter))]
    public sealed class WmiObject : ICustomTypeDescriptor
    {
        public WmiObject(ManagementBaseObject baseObject)
        {
            BaseObject = baseObject;
        }

        public ManagementBaseObject BaseObject { get; }

        public PropertyDataCollection Properties
        {
            get { return BaseObject.Properties; }
        }

        /// <summary>The .NET type that holds a value of the CIM type, or an array of them.</summary>
        public static Type MapCimType(CimType cimType, bool isArray)
        {
            Type type;
            switch (cimType)
            {
                case CimType.SInt8: type = typeof(sbyte); break;
                case CimType.UInt8: type = typeof(byte); break;
                case CimType.SInt16: type = typeof(short); break;
                case CimType.UInt16: type = typeof(ushort); break;
                case CimType.SInt32: type = typeof(int); break;
                case CimType.UInt32: type = typeof(uint); break;
                case CimType.SInt64: type = typeof(long); break;
                case CimType.UInt64: type = typeof(ulong); break;
                case CimType.Real32: type = typeof(float); break;
                case CimType.Real64: type = typeof(double); break;
                case CimType.Boolean: type = typeof(bool); break;
                case CimType.Char16: type = typeof(char); break;
                case CimType.Object: type = typeof(ManagementBaseObject); break;
                default: type = typeof(string); break;
            }
            return isArray ? type.MakeArrayType() : type;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var descriptors = new PropertyDescriptorCollection(null);
            foreach (PropertyData property in Properties)
            {
                descriptors.Add(new WmiPropertyDescriptor(this, property));
            }
            return descriptors;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public object GetPropertyOwner(PropertyDescriptor descriptor)
        {
            return BaseObject;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return EventDescriptorCollection.Empty;
        }

        public EventDescriptorCollection GetEvents()
        {
            return EventDescriptorCollection.Empty;
        }
    }
}
