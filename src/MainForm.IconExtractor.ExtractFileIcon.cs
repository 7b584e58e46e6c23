/*
 * Turns an icon location string into a managed Icon and wraps Windows shell association lookups.
 * ExtractFileIcon parses the location with ParseIconLocation into a file path and icon index, asks
 * ExtractIconEx for icon handles, copies the requested one into a managed Icon, and frees every
 * native handle before returning. Where nothing usable is extracted, it falls back to
 * DefaultIcons.Idle. FileAssociation queries association strings by calling AssocQueryString
 * twice, first to learn the length and then to fill a buffer; a COM IQueryAssociations route does
 * the same. The string kind for the AssocQueryString route comes from the shared CurrentStep
 * field.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        public sealed partial class IconExtractor
        {
            /// <summary>
            /// Returns a caller-owned Icon or the shared idle icon, and wraps any failure,
            /// including a bad location string, in a new Exception that carries the original as its
            /// inner exception.
            /// </summary>
            public static Icon ExtractFileIcon(string iconPath, bool largeIcon)
            {
                uint extractedCount = (uint)Constants.GetResourceId(61848);
                Icon icon = null;
                // Two handle arrays are needed because ExtractIconEx fills a large-icon array and
                // a small-icon array; selectedIcons is always passed in the slot for the size the
                // caller asked for, so it holds the wanted handle either way.
                IntPtr[] otherIcons = new IntPtr[Constants.GetResourceId(61852)];
                otherIcons[Constants.GetResourceId(61856)] = IntPtr.Zero;
                IntPtr[] selectedIcons = new IntPtr[Constants.GetResourceId(61860)];
                selectedIcons[Constants.GetResourceId(61864)] = IntPtr.Zero;
                try
                {
                    IconLocation location = ParseIconLocation(iconPath);
                    if (largeIcon)
                    {
                        extractedCount = ExtractIconEx(location.FilePath, location.Index, selectedIcons, otherIcons, (uint)Constants.GetResourceId(61872));
                    }
                    else
                    {
                        extractedCount = ExtractIconEx(location.FilePath, location.Index, otherIcons, selectedIcons, (uint)Constants.GetResourceId(61880));
                    }
                    // The return value is compared against a constant threshold; at or below it
                    // the fallback icon is used, as it also is when the slot stays zero.
                    if (extractedCount > (uint)Constants.GetResourceId(61884))
                    {
                        if (selectedIcons[Constants.GetResourceId(61888)] != IntPtr.Zero)
                        {
                            // Clone is required because the handle behind FromHandle is destroyed
                            // in the finally block below; without the copy the returned Icon would
                            // refer to a freed handle.
                            icon = (Icon)Icon.FromHandle(selectedIcons[Constants.GetResourceId(61892)]).Clone();
                        }
                        else
                        {
                            icon = DefaultIcons.Idle;
                        }
                    }
                    else
                    {
                        icon = DefaultIcons.Idle;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ResourceStrings.GetKey(211902), ex);
                }
                finally
                {
                    // Runs on success and on failure alike, destroying every non-zero handle in
                    // both arrays so no native icon handles leak; the DestroyIcon results are not
                    // checked.
                    for (int i = Constants.GetResourceId(61896); i < selectedIcons.Length; i += Constants.GetResourceId(61900))
                    {
                        IntPtr handle = selectedIcons[i];
                        if (handle != IntPtr.Zero)
                        {
                            int destroyed = DestroyIcon(handle);
                        }
                    }
                    for (int j = Constants.GetResourceId(61904); j < otherIcons.Length; j += Constants.GetResourceId(61908))
                    {
                        IntPtr otherHandle = otherIcons[j];
                        if (otherHandle != IntPtr.Zero)
                        {
                            int destroyed = DestroyIcon(otherHandle);
                        }
                    }
                }
                return icon;
            }

            /// <summary>
            /// With a null or empty input it returns the default location untouched. Otherwise the
            /// text before the separator becomes the path and the text after it is parsed as the
            /// index. Without a separator past the threshold position, the whole string is the path
            /// and the starting index is kept.
            /// </summary>
            protected static IconLocation ParseIconLocation(string iconPath)
            {
                IconLocation location = default(IconLocation);
                if (StringChecks.IsNullOrEmpty(iconPath))
                {
                    return location;
                }
                string filePath = string.Empty;
                int iconIndex = Constants.GetResourceId(61912);
                string indexText = string.Empty;
                int separatorIndex = Holder1162.IndexOf(iconPath, ResourceStrings.GetKey(71457));
                if (separatorIndex > Constants.GetResourceId(61916))
                {
                    // Because the start offset comes first, the second Substring argument is a
                    // length and separatorIndex equals the length of the text before the
                    // separator.
                    filePath = iconPath.Substring(Constants.GetResourceId(61920), separatorIndex);
                    indexText = iconPath.Substring(separatorIndex + Constants.GetResourceId(61924));
                }
                else
                {
                    filePath = iconPath;
                }
                if (!StringChecks.IsNullOrEmpty(indexText))
                {
                    iconIndex = ComponentHolder053.Parse(indexText);
                    // A parsed index below the lower bound is replaced with a fixed value rather
                    // than passed on to ExtractIconEx.
                    if (iconIndex < Constants.GetResourceId(61928))
                    {
                        iconIndex = Constants.GetResourceId(61932);
                    }
                }
                location.FilePath = filePath;
                location.Index = iconIndex;
                return location;
            }
        }

        public static partial class FileAssociation
        {
            [DllImport("Shlwapi.dll", EntryPoint = "AssocQueryString", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern uint AssocQueryString(AssocFlags flags, AssocStringKind kind, string association, string extra, [Out] StringBuilder output, [In][Out] ref uint outputLength);

            [DllImport("Shlwapi", EntryPoint = "AssocGetPerceivedType")]
            private static extern int AssocGetPerceivedType(IntPtr extension, out IntPtr perceivedType, out IntPtr perceivedFlags, out IntPtr typeText);

            [DllImport("shlwapi.dll", EntryPoint = "AssocCreate")]
            private static extern int AssocCreate(Guid classId, ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);

            private static Guid QueryAssociationsClassId = new Guid(ResourceStrings.GetKey(213038));
            private static Guid QueryAssociationsInterfaceId = new Guid(ResourceStrings.GetKey(213111));
            /// <summary>
            /// Shared mutable state: both AssocQueryString wrappers read it, so assigning it
            /// changes which association string every later call returns.
            /// </summary>
            public static AssocStringKind CurrentStep = (AssocStringKind)Constants.GetResourceId(62140);

            public static string QueryAssociationString(string extension)
            {
                uint length = (uint)Constants.GetResourceId(61936);
                // The first call passes a null buffer only to learn the required length; any
                // status other than the expected one means there is no value, and null is
                // returned.
                if ((int)AssocQueryString((AssocFlags)Constants.GetResourceId(61940), CurrentStep, extension, null, null, ref length) != Constants.GetResourceId(61944))
                {
                    return null;
                }
                StringBuilder buffer = new StringBuilder((int)length);
                // The second call fills a buffer sized from the reported length; any non-zero
                // status also yields null, so callers see null rather than an exception.
                if (AssocQueryString((AssocFlags)Constants.GetResourceId(61948), CurrentStep, extension, null, buffer, ref length) != 0u)
                {
                    return null;
                }
                return buffer.ToString();
            }

            public static string QueryAssociationStringWithExtra(string extension, string extra)
            {
                uint length = (uint)Constants.GetResourceId(61952);
                if ((int)AssocQueryString((AssocFlags)Constants.GetResourceId(61956), CurrentStep, extension, extra, null, ref length) != Constants.GetResourceId(61960))
                {
                    return null;
                }
                StringBuilder buffer = new StringBuilder((int)length);
                if (AssocQueryString((AssocFlags)Constants.GetResourceId(61964), CurrentStep, extension, extra, buffer, ref length) != 0u)
                {
                    return null;
                }
                return buffer.ToString();
            }

            public static string GetPerceivedType(string extension)
            {
                IntPtr typeText = IntPtr.Zero;
                IntPtr unused = IntPtr.Zero;
                // The extension is passed as a native pointer, the status code in result is not
                // checked, and only the type text output is converted back to a string.
                IntPtr extensionPointer = SelfHolder1162.StringToPointer(extension);
                int result = AssocGetPerceivedType(extensionPointer, out unused, out unused, out typeText);
                string perceivedType = SingletonHolder121.PointerToString(typeText);
                return perceivedType;
            }

            public static string QueryAssociationStringViaCom(string extension, string extra)
            {
                try
                {
                    object instance;
                    // The shell association object is created from the stored class and interface
                    // GUIDs, cast to IQueryAssociations, and initialised for the extension before
                    // any query.
                    int result = AssocCreate(QueryAssociationsClassId, ref QueryAssociationsInterfaceId, out instance);
                    IQueryAssociations associations = (IQueryAssociations)instance;
                    associations.Init((AssocFlags)Constants.GetResourceId(61968), extension, UIntPtr.Zero, IntPtr.Zero);
                    int length = Constants.GetResourceId(61972);
                    // Uses the same length-then-fill pattern as the AssocQueryString wrappers, but
                    // with a flag and string kind fixed here instead of CurrentStep.
                    associations.GetString((AssocFlags)Constants.GetResourceId(61976), (AssocStringKind)Constants.GetResourceId(61980), extra, null, ref length);
                    StringBuilder buffer = new StringBuilder(length);
                    associations.GetString((AssocFlags)Constants.GetResourceId(61984), (AssocStringKind)Constants.GetResourceId(61988), extra, buffer, ref length);
                    return buffer.ToString();
                }
                catch
                {
                    // Any failure in creation, casting or querying yields an empty string, unlike
                    // the other wrappers, which return null.
                    return string.Empty;
                }
            }
        }
    }
}
