using System;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class InventoryCollector
        {
            public int FillReport()
            {
                System.Management.ManagementObjectCollection e;
                System.Data.DataRow x;
                try
                {
                    e = LicenseManager.QueryWmi(SearchText, WmiQuery, WmiFilter, Constants.GetResourceId(104660) != 0);
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(104664);
                        }
                    }
                    if (e == null)
                    {
                        return Constants.GetResourceId(104668);
                    }
                    ItemCount = e.Count;
                    foreach (ManagementObject m in e)
                    {
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(104672);
                            }
                        }
                        x = PageData.NewRow();
                        x[ResourceStrings.GetKey(6583)] = string.Concat(ResourceStrings.GetKey(2774), RowCounter += Constants.GetResourceId(104676));
                        x[ResourceStrings.GetKey(133417)] = m.Properties[ResourceStrings.GetKey(133417)].Value;
                        CellText = "";
                        switch ((int)Convert.ToUInt32(m.Properties[ResourceStrings.GetKey(71220)].Value) - Constants.GetResourceId(104680))
                        {
                            case 0:
                                CellText = ResourceStrings.GetKey(416365);
                                break;
                            case 1:
                                CellText = ResourceStrings.GetKey(416394);
                                break;
                            case 3:
                                CellText = ResourceStrings.GetKey(416419);
                                break;
                        }
                        x[ResourceStrings.GetKey(71220)] = CellText;
                        x[ResourceStrings.GetKey(102743)] = m.Properties[ResourceStrings.GetKey(102743)].Value;
                        CellText = "";

                        switch ((int)Convert.ToUInt32(m.Properties[ResourceStrings.GetKey(9518)].Value) - Constants.GetResourceId(104684))
                        {
                            case 0:
                                CellText = ResourceStrings.GetKey(405461);
                                break;
                            case 1:
                                CellText = ResourceStrings.GetKey(416474);
                                break;
                            case 2:
                                CellText = ResourceStrings.GetKey(413477);
                                break;
                            case 3:
                                CellText = ResourceStrings.GetKey(73012);
                                break;
                            case 4:
                                CellText = ResourceStrings.GetKey(199073);
                                break;
                        }

                        x[ResourceStrings.GetKey(60129)] = CellText;
                        x[ResourceStrings.GetKey(108161)] = m.Properties[ResourceStrings.GetKey(108161)].Value;
                        x[ResourceStrings.GetKey(133434)] = m.Properties[ResourceStrings.GetKey(416489)].Value;
                        x[ResourceStrings.GetKey(133463)] = m.Properties[ResourceStrings.GetKey(133463)].Value;
                        x[ResourceStrings.GetKey(942)] = m.Properties[ResourceStrings.GetKey(942)].Value;
                        x[ResourceStrings.GetKey(133486)] = m.Properties[ResourceStrings.GetKey(133486)].Value;
                        PageData.Rows.Add(x);
                    }
                }
                catch (Exception y)
                {
                    MessageBox.Show(string.Concat(ResourceStrings.GetKey(416524), y.Message));
                }
                return Constants.GetResourceId(104688);
            }
        }
    }
}
