// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
// The repository holds no object, so no property, qualifier or method data ever exists: these
// types have no public constructor and their collections are empty.
using System.Collections;

namespace System.Management
{
    public enum CimType
    {
        None = 0,
        SInt16 = 2,
        SInt32 = 3,
        Real32 = 4,
        Real64 = 5,
        String = 8,
        Boolean = 11,
        Object = 13,
        SInt8 = 16,
        UInt8 = 17,
        UInt16 = 18,
        UInt32 = 19,
        SInt64 = 20,
        UInt64 = 21,
        DateTime = 101,
        Reference = 102,
        Char16 = 103,
    }

    public class PropertyData
    {
        private PropertyData()
        {
        }

        public string Name { get; }

        public object Value { get; }

        public CimType Type { get; }

        public bool IsArray { get; }

        public string Origin { get; }

        public QualifierDataCollection Qualifiers { get; }
    }

    public class QualifierData
    {
        private QualifierData()
        {
        }

        public string Name { get; }

        public object Value { get; }
    }

    public class MethodData
    {
        private MethodData()
        {
        }

        public string Name { get; }

        public string Origin { get; }

        public ManagementBaseObject InParameters { get; }

        public ManagementBaseObject OutParameters { get; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private PropertyDataCollection()
        {
        }

        public int Count => 0;

        public PropertyData this[string propertyName] => throw new ManagementException(ManagementStatus.NotFound);

        public PropertyDataEnumerator GetEnumerator()
        {
            return new PropertyDataEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class PropertyDataEnumerator : IEnumerator
        {
            internal PropertyDataEnumerator()
            {
            }

            public PropertyData Current => throw new InvalidOperationException();

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return false;
            }

            public void Reset()
            {
            }
        }
    }

    public class QualifierDataCollection : IEnumerable
    {
        private QualifierDataCollection()
        {
        }

        public QualifierData this[string qualifierName] => throw new ManagementException(ManagementStatus.NotFound);

        public QualifierDataEnumerator GetEnumerator()
        {
            return new QualifierDataEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class QualifierDataEnumerator : IEnumerator
        {
            internal QualifierDataEnumerator()
            {
            }

            public QualifierData Current => throw new InvalidOperationException();

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return false;
            }

            public void Reset()
            {
            }
        }
    }

    public class MethodDataCollection : IEnumerable
    {
        private MethodDataCollection()
        {
        }

        public int Count => 0;

        public MethodDataEnumerator GetEnumerator()
        {
            return new MethodDataEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class MethodDataEnumerator : IEnumerator
        {
            internal MethodDataEnumerator()
            {
            }

            public MethodData Current => throw new InvalidOperationException();

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return false;
            }

            public void Reset()
            {
            }
        }
    }
}
