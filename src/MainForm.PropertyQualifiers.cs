/*
 * Builds the text shown for System.Management (WMI) class metadata and fills the class views.
 * ReadQualifiers turns one property's qualifiers into a summary string. WriteOutput appends text
 * to infoRichText in a style-dependent font. LoadSelectedClass takes the selected tree node's
 * ConnectionSettings and the filter typed in detailTextBox, then fills classList from
 * PrimaryCache. It reports the shown count against tag.ItemCount through detailGroup and the
 * textbox colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
		/// <summary>
		/// Gathers a description, a value list (values) and an optional parallel map (valueMap)
		/// from the qualifiers. It appends a header line of all qualifier names, the description or
		/// a fallback text, and then each value. hasValues reports whether any value-list qualifier
		/// was found.
		/// </summary>
		private void ReadQualifiers(PropertyData property, out bool hasValues, out string summary)
		{
			hasValues = Constants.GetResourceId(28448) != 0;
			var builder = new StringBuilder();
			var description = string.Empty;
			var qualifierNames = string.Empty;
			object values = null;
			object valueMap = null;
			var isBitmask = (byte)Constants.GetResourceId(28452) != 0;
			// The name checks are separate ifs, not else-ifs. When several qualifiers match, the
			// one latest in the collection overwrites values or valueMap.
			foreach (QualifierData qualifier in property.Qualifiers)
			{
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(10934), (StringComparison)Constants.GetResourceId(28456)))
				{
					description = qualifier.Value.ToString();
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(85379), (StringComparison)Constants.GetResourceId(28460)))
				{
					values = qualifier.Value;
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(85392), (StringComparison)Constants.GetResourceId(28464)))
				{
					valueMap = qualifier.Value;
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(85409), (StringComparison)Constants.GetResourceId(28468)))
				{
					values = qualifier.Value;
					// This match also changes isBitmask, which selects a different heading and a
					// prefix on each mapped entry below.
					isBitmask = (byte)Constants.GetResourceId(28472) != 0;
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(85428), (StringComparison)Constants.GetResourceId(28476)))
				{
					valueMap = qualifier.Value;
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(85441), (StringComparison)Constants.GetResourceId(28480)))
				{
					values = qualifier.Value;
					isBitmask = (byte)Constants.GetResourceId(28484) != 0;
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(11218), (StringComparison)Constants.GetResourceId(28488)))
				{
					values = qualifier.Value;
				}
				if (string.Equals(qualifier.Name, ResourceStrings.GetKey(85450), (StringComparison)Constants.GetResourceId(28492)))
				{
					values = qualifier.Value;
				}
				// Every qualifier name is added to the list with a separator, whether or not it
				// matched a check above.
				qualifierNames = qualifierNames + qualifier.Name + ResourceStrings.GetKey(84977);
			}
			qualifierNames = qualifierNames.Substring(Constants.GetResourceId(28496), qualifierNames.Length - Constants.GetResourceId(28500));
			builder.Append(ResourceStrings.GetKey(85485) + qualifierNames);
			if (description != string.Empty)
			{
				builder.Append(ResourceStrings.GetKey(11046) + description);
			}
			else
			{
				builder.Append(ResourceStrings.GetKey(85512));
			}
			// Without a value-list qualifier, hasValues keeps its starting value and no values
			// section is written.
			if (values != null)
			{
				hasValues = Constants.GetResourceId(28504) != 0;
				builder.Append(isBitmask ? ResourceStrings.GetKey(85630) : ResourceStrings.GetKey(85569));
				// values is tried as string[], int[] and string in turn. These types exclude each
				// other, so at most one of the three branches writes output.
				var names = values as string[];
				if (names != null)
				{
					// The map is read with the same index as names, so it must have at least as
					// many entries as names. A map that is neither string[] nor int[] falls
					// through to printing the names alone.
					var mapTexts = valueMap as string[];
					var mapNumbers = valueMap as int[];
					if (mapTexts != null)
					{
						for (var i = Constants.GetResourceId(28508); i < names.Length; i += Constants.GetResourceId(28512))
						{
							// When the map entry equals the name, only the name is written.
							// Otherwise the output is the map entry, a separator and the name,
							// prefixed in bitmask mode.
							if (mapTexts[i] == names[i])
							{
								builder.Append(names[i]);
							}
							else if (isBitmask)
							{
								builder.Append(string.Concat(ResourceStrings.GetKey(85675), mapTexts[i], ResourceStrings.GetKey(85122), names[i]));
							}
							else
							{
								builder.Append(string.Concat(mapTexts[i], ResourceStrings.GetKey(85122), names[i]));
							}
						}
					}
					else if (mapNumbers != null)
					{
						for (var i = Constants.GetResourceId(28516); i < names.Length; i += Constants.GetResourceId(28540))
						{
							if (mapNumbers[i].ToString() == names[i])
							{
								builder.Append(names[i]);
							}
							else if (isBitmask)
							{
								// Same four pieces as the string-map case; the boxed int becomes
								// text inside string.Concat.
								var parts = new object[Constants.GetResourceId(28520)];
								parts[Constants.GetResourceId(28524)] = ResourceStrings.GetKey(85675);
								parts[Constants.GetResourceId(28528)] = mapNumbers[i];
								parts[Constants.GetResourceId(28532)] = ResourceStrings.GetKey(85122);
								parts[Constants.GetResourceId(28536)] = names[i];
								builder.Append(string.Concat(parts));
							}
							else
							{
								builder.Append(string.Concat(mapNumbers[i], ResourceStrings.GetKey(85122), names[i]));
							}
						}
					}
					else
					{
						for (var i = Constants.GetResourceId(28544); i < names.Length; i += Constants.GetResourceId(28548))
						{
							builder.Append(names[i]);
						}
					}
				}
				var numbers = values as int[];
				if (numbers != null)
				{
					for (var i = Constants.GetResourceId(28552); i < numbers.Length; i += Constants.GetResourceId(28556))
					{
						builder.Append(numbers[i].ToString(CultureInfo.InvariantCulture));
					}
				}
				// A single string value is split on one separator character, and its pieces are
				// appended in order.
				if (values is string)
				{
					var text = (string)values;
					var separators = new char[Constants.GetResourceId(28560)];
					separators[Constants.GetResourceId(28564)] = (char)Constants.GetResourceId(28568);
					var lines = text.Split(separators);
					for (var i = Constants.GetResourceId(28572); i < lines.Length; i += Constants.GetResourceId(28576))
					{
						builder.Append(lines[i]);
					}
				}
			}
			summary = builder.ToString();
		}

		/// <summary>
		/// The font family stays the same and only the size depends on style. The same key that
		/// ReadQualifiers writes before the description also ends each output line here. For
		/// regular formatted text, every such break is rewritten and a prefix is added.
		/// </summary>
		private void WriteOutput(string text, FontStyle style = FontStyle.Regular, bool appendNewLine = true, bool formatLines = true)
		{
			Font font;
			// Subtracting the constant aligns two style values with cases 0 and 1; any other style
			// uses the default size.
			switch ((int)style - Constants.GetResourceId(28580))
			{
			case 0:
				font = new Font(ResourceStrings.GetKey(8002), Constants.GetSingle(28584), style);
				break;
			case 1:
				font = new Font(ResourceStrings.GetKey(8002), Constants.GetSingle(28588), style);
				break;
			default:
				font = new Font(ResourceStrings.GetKey(8002), Constants.GetSingle(28592), style);
				break;
			}
			if (formatLines && style == FontStyle.Regular)
			{
				text = ResourceStrings.GetKey(81770) + text.Replace(ResourceStrings.GetKey(11046), ResourceStrings.GetKey(85684));
			}
			// SelectionFont is set before AppendText so the appended text takes this font.
			infoRichText.SelectionFont = font;
			infoRichText.AppendText(appendNewLine ? text + ResourceStrings.GetKey(11046) : text);
		}

		/// <summary>
		/// Does nothing without a selected node; otherwise it rebuilds the view through ResetView.
		/// </summary>
		private void OnRefreshClicked(object sender, EventArgs e)
		{
			if (classTree.SelectedNode == null)
			{
				return;
			}
			ResetView(sender, null);
		}

		private void LoadSelectedClass(object sender, EventArgs e)
		{
			if (classTree.SelectedNode == null)
			{
				return;
			}
			var selectedNode = classTree.SelectedNode;
			// Nodes without ConnectionSettings, without an ObjectTag or with an invalid tag load
			// nothing.
			var settings = selectedNode.Tag as ConnectionSettings;
			if (settings == null || settings.ObjectTag == null)
			{
				return;
			}
			var tag = settings.ObjectTag;
			if (!tag.IsValid)
			{
				return;
			}
			var text = detailTextBox.Text.Trim();
			var value = Constants.GetResourceId(28596) != 0;
			// An optional leading marker is stripped from the filter, and it sets the flag passed
			// to PopulateListView.
			if (text.StartsWith(ResourceStrings.GetKey(83610)) && text.Length > Constants.GetResourceId(28600))
			{
				text = text.Substring(Constants.GetResourceId(28604));
				value = Constants.GetResourceId(28608) != 0;
			}
			// Filter lengths inside this range are refused: only the textbox colour changes, and
			// the lists are not cleared.
			if (text.Length > Constants.GetResourceId(28612) && text.Length < Constants.GetResourceId(28616))
			{
				detailTextBox.BackColor = ChannelHolder.GetColor();
				return;
			}
			// The list, details, labels and property grid are all reset before the cache lookup,
			// so a cache miss leaves an empty view.
			SetBusyState(Constants.GetResourceId(28620) != 0);
			InitializeColumns2();
			ClearDetails();
			ResetLabels();
			propertyGrid.SelectedObject = null;
			// PrimaryCache is keyed by the class path and is expected to hold a
			// List<ListViewItem>.
			var obj = PrimaryCache.Get(tag.ClassPath);
			if (obj != null)
			{
				var list = obj as List<ListViewItem>;
				PopulateListView(list, text, value);
				// A filtered count below the total shows both numbers. The colour tells zero
				// matches apart from partial matches.
				if (classList.Items.Count != tag.ItemCount)
				{
					detailGroup.Text = string.Format(ResourceStrings.GetKey(85701), (object)classList.Items.Count, (object)tag.ItemCount);
					detailTextBox.BackColor = classList.Items.Count == 0 ? FailureValueFactory.GetColor() : InstanceHolder55.GetColor();
					return;
				}
				detailGroup.Text = string.Format(ResourceStrings.GetKey(84777), (object)tag.ItemCount);
				detailTextBox.BackColor = ChannelHolder.GetColor();
			}
		}

		/// <summary>
		/// View setup waits until the form is first shown.
		/// </summary>
		private void OnFormShown(object sender, EventArgs e)
		{
			InitializeView();
		}

	}
}
