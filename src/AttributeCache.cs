using System;
namespace App { internal sealed class AttributeCache { internal static Attribute[] Attributes; } }
