/*
 * Wraps a WMI ManagementObject so a list can show it. The relative path serves as a short name and
 * the full path as a description, each read once and then cached. GetDisplayText re-reads the
 * object with the requested qualifier option and renders it as MOF text followed by two resource
 * strings.
 */
namespace App
{
    using System.Management;

    internal sealed class WmiItem
    {
        private string name;
        private string description;
        /// <summary>
        /// Shared by both cached properties and GetDisplayText; the setter replaces it without
        /// clearing a name or description already cached.
        /// </summary>
        private ManagementObject instance;

        public WmiItem(ManagementObject instance)
        {
            Instance = instance;
        }

        public ManagementObject Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public string Name
        {
            get
            {
                // Null means not yet read, so the path is fetched on first access and later reads
                // return the stored string.
                if (name == null)
                {
                    name = Instance.Path.RelativePath;
                }

                return name;
            }
        }

        public string Description
        {
            get
            {
                if (description == null)
                {
                    description = Instance.Path.Path;
                }

                return description;
            }
        }

        /// <summary>
        /// Gets a string that represents the <see cref="Instance"/> in the CIM standard.
        /// The <see cref="Instance"/> is read again, with or without amended qualifiers.
        /// </summary>
        public string GetDisplayText(bool withAmendedQualifiers = false)
        {
            // Both branches set the option because it stays on the object's Options, so an earlier
            // call with true would otherwise carry over.
            if (withAmendedQualifiers)
            {
                Instance.Options.UseAmendedQualifiers = true;
            }
            else
            {
                Instance.Options.UseAmendedQualifiers = false;
            }

            // Get re-reads the object so that the option just set applies before GetText renders
            // it.
            Instance.Get();

            return Instance.GetText(TextFormat.Mof) + ResourceStrings.GetKey(11046) + ResourceStrings.GetKey(6061);
        }
    }
}
