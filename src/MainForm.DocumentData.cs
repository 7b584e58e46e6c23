/*
 * Copies values out of the loaded XML document into the DocumentData properties. It reads one
 * machine record with its network and software name lists, then a second, separately located
 * record with two text lists. Each list is built by adding a CRLF after every entry and then
 * trimming characters given by resource lookups from both ends. Missing nodes give empty strings,
 * except where a property is left untouched.
 */
using System.Windows.Forms;
using System.Xml;

namespace App
{
  public sealed partial class MainForm : Form
  {
    private sealed partial class DocumentData
    {
      /// <summary>
      /// Needs this.document to be loaded and to have a root element, because every lookup starts
      /// from DocumentElement.
      /// </summary>
      private void FillFromXml()
      {
        string str = "";
        // Only the first matching compute node is read. If there is none, the machine fields,
        // Networks and InstalledSoftware are not assigned at all.
        XmlNode xmlNode1 = this.document.DocumentElement.SelectSingleNode("computes/compute");
        if (xmlNode1 != null)
        {
          this.ComputerName = xmlNode1.SelectSingleNode("short") != null ? xmlNode1.SelectSingleNode("short").InnerText : "";
          this.ManagementIp = xmlNode1.SelectSingleNode("ipnet1") != null ? xmlNode1.SelectSingleNode("ipnet1").InnerText : "";
          this.OperatingSystemName = xmlNode1.SelectSingleNode("so") != null ? xmlNode1.SelectSingleNode("so").InnerText : "";
          this.Memory = xmlNode1.SelectSingleNode("ram") != null ? xmlNode1.SelectSingleNode("ram").InnerText : "";
          this.LinkAddress = xmlNode1.SelectSingleNode("ip1") != null ? xmlNode1.SelectSingleNode("ip1").InnerText : "";
          this.Notes = xmlNode1.SelectSingleNode("text") != null ? xmlNode1.SelectSingleNode("text").InnerText : "";
          // Cpu defaults to "Not Found" when its child is missing, while the other machine fields
          // default to an empty string.
          this.Cpu = xmlNode1.SelectSingleNode("cpu") != null ? xmlNode1.SelectSingleNode("cpu").InnerText : "Not Found";
          str = "";
          XmlNode xmlNode2 = this.document.DocumentElement.SelectSingleNode("computes/networks");
          if (xmlNode2 != null)
          {
            // Only children that have a name attribute add an entry, so for networks "a" and "b"
            // the string becomes "a\r\nb\r\n" before trimming.
            foreach (XmlNode selectNode in xmlNode2.ChildNodes)
            {
              if (selectNode.Attributes["name"] != null)
              {
                XmlAttribute xmlAttribute = selectNode.Attributes["name"];
                str = xmlAttribute.Value != null ? str + xmlAttribute.Value + "\r\n" : str;
              }
            }
            string text = str;
            // The array length, index and character all come from resource lookups. Trim strips
            // every leading and trailing occurrence of the array's characters, not just one.
            char[] trimChars = new char[Constants.GetResourceId(62816)];
            trimChars[Constants.GetResourceId(62820)] = (char)Constants.GetResourceId(62824);
            str = text.Trim(trimChars);
          }
          // Gets an empty string when the compute node exists but has no networks node.
          this.Networks = str;

          str = "";
          XmlNode xmlNode3 = this.document.DocumentElement.SelectSingleNode("computes/softwares");
          if (xmlNode3 != null)
          {
            foreach (XmlNode selectNode in xmlNode3.ChildNodes)
            {
              if (selectNode.Attributes["name"] != null)
              {
                XmlAttribute xmlAttribute = selectNode.Attributes["name"];
                str = xmlAttribute.Value != null ? str + xmlAttribute.Value + "\r\n" : str;
              }
            }
            string text1 = str;
            char[] chArray1 = new char[Constants.GetResourceId(62828)];
            chArray1[Constants.GetResourceId(62832)] = (char)Constants.GetResourceId(62836);
            str = text1.Trim(chArray1);
          }
          // Built the same way as Networks, from the software children's name attributes.
          this.InstalledSoftware = str;
        }

        // This section runs whether or not the compute node was found, because the node is looked
        // up by a separate resource key.
        XmlNode xmlNode4 = this.document.DocumentElement.SelectSingleNode(ResourceStrings.GetKey(225823));
        if (xmlNode4 != null)
        {
          // DetailAttribute keeps its earlier value when the attribute is absent.
          if (xmlNode4.Attributes[ResourceStrings.GetKey(113393)] != null)
          {
            XmlAttribute xmlAttribute1 = xmlNode4.Attributes[ResourceStrings.GetKey(113393)];
            this.DetailAttribute = xmlAttribute1 != null ? xmlAttribute1.Value : "";
          }
          this.DetailShortName = xmlNode4.SelectSingleNode("short") != null ? xmlNode4.SelectSingleNode("short").InnerText : "";
          this.DetailFirst = xmlNode4.SelectSingleNode(ResourceStrings.GetKey(225910)) != null ? xmlNode4.SelectSingleNode(ResourceStrings.GetKey(225910)).InnerText : "";
          this.DetailSecond = xmlNode4.SelectSingleNode(ResourceStrings.GetKey(225925)) != null ? xmlNode4.SelectSingleNode(ResourceStrings.GetKey(225925)).InnerText : "";
          this.DetailManagementIp = xmlNode4.SelectSingleNode("ipnet1") != null ? xmlNode4.SelectSingleNode("ipnet1").InnerText : "";
          // DetailItemName is only assigned when this child exists, and it takes that child's name
          // attribute or an empty string.
          if (xmlNode4.SelectSingleNode(ResourceStrings.GetKey(104719)) != null)
          {
            XmlAttribute xmlAttribute2 = xmlNode4.SelectSingleNode(ResourceStrings.GetKey(104719)).Attributes["name"];
            this.DetailItemName = xmlAttribute2 != null ? xmlAttribute2.Value : "";
          }

          str = "";
          // This list and the next are only read when xmlNode4 exists, although they are looked up
          // from the document root.
          XmlNode xmlNode5 = this.document.DocumentElement.SelectSingleNode(ResourceStrings.GetKey(225948));
          if (xmlNode5 != null)
          {
            foreach (XmlNode selectNode in xmlNode5.ChildNodes)
            {
              // Unlike the network and software lists, every child's InnerText is appended, with
              // no name-attribute check.
              str = selectNode.InnerText != null ? str + selectNode.InnerText + "\r\n" : str;
            }
            string text2 = str;
            char[] chArray2 = new char[Constants.GetResourceId(62840)];
            chArray2[Constants.GetResourceId(62844)] = (char)Constants.GetResourceId(62848);
            str = text2.Trim(chArray2);
          }
          this.DetailFirstList = str;

          str = "";
          XmlNode xmlNode6 = this.document.DocumentElement.SelectSingleNode(ResourceStrings.GetKey(226065));
          if (xmlNode6 != null)
          {
            foreach (XmlNode selectNode in xmlNode6.ChildNodes)
            {
              str = selectNode.InnerText != null ? str + selectNode.InnerText + "\r\n" : str;
            }
            string text3 = str;
            char[] chArray3 = new char[Constants.GetResourceId(62852)];
            chArray3[Constants.GetResourceId(62856)] = (char)Constants.GetResourceId(62860);
            str = text3.Trim(chArray3);
          }
          // Holds the second text list, built and trimmed the same way as DetailFirstList.
          this.DetailSecondList = str;
        }
      }
    }
  }
}
