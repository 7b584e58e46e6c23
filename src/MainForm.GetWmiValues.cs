using System;
using System.Management;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The text that WMI gives a property's code: the key names the class and the property
        /// ("Class.Property"), and the code is looked up in the property's ValueMap qualifier, or
        /// taken as the index into its Values qualifier when it has none.
        /// </summary>
        internal string GetWmiValues(string key, uint code)
        {
            string[] parts = key.Split('.');
            using (var managementClass = new ManagementClass(parts[0]))
            {
                managementClass.Options.UseAmendedQualifiers = true;
                PropertyData property = managementClass.Properties[parts[1]];
                var values = (string[])property.Qualifiers["Values"].Value;
                int index = (int)code;
                foreach (QualifierData qualifier in property.Qualifiers)
                {
                    if (qualifier.Name == "ValueMap")
                    {
                        index = Array.IndexOf((string[])qualifier.Value, code.ToString());
                    }
                }
                return index >= 0 && index < values.Length ? values[index] : "";
            }
        }
    }
}
