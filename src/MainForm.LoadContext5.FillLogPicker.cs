/*
 * Holds state and steps for the main form. One step object replaces the form's cancellation
 * source. Unless a value read from its count task equals a resource constant, it also refreshes
 * the file-type combo and the target group caption. A filter object tests service controllers
 * against a stored name, and a field bag carries paging, column, search, registry-view and grid
 * values.
 */
using System;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        sealed partial class LoadContext5
        {
            public void ExecuteStep()
            {
                // The cancellation source is replaced before the check, so it changes even when
                // the branch below is skipped.
                this.Owner.cancellationSource = Holder44.TokenSource;
                if (HashRing.Invoke(this.CountTask) != Constants.GetResourceId(90276))
                {
                    ResponseWriter.Invoke(SingletonHolder81.Invoke(this.Owner.fileTypeCombo), SelfHolder78.Invoke(this.Messages));
                    SelfHolder792.Invoke(this.Owner.fileTypeCombo, Constants.GetResourceId(90280));
                    // The caption is built from a format key, one of two wording keys chosen by
                    // comparing a combo-derived value with a resource constant, and that same
                    // value again.
                    ControlTextSetter.Invoke(this.Owner.targetGroup, ExplorerSlot15.Call(ResourceStrings.GetKey(373878), SharedHolder070.Invoke(SingletonHolder81.Invoke(this.Owner.fileTypeCombo)) == Constants.GetResourceId(90284) ? ResourceStrings.GetKey(373918) : ResourceStrings.GetKey(373909), SharedHolder070.Invoke(SingletonHolder81.Invoke(this.Owner.fileTypeCombo))));
                }
            }
        }

        sealed class ServiceFilter
        {
            public string serviceName;
            public bool Matches(System.ServiceProcess.ServiceController service)
            {
                // The result depends only on the given service and serviceName; if serviceName was
                // never assigned, null is passed.
                return ExplorerSlot110.Call(StaticHolder020.Invoke(service), this.serviceName);
            }
        }

        sealed partial class LoadContext
        {
            public int PageNumber;
            public int EndIndex;
            public int LastIndex;
            public int PageSize;
            public int ColumnIndex;
            public int ColumnWidth;
            public System.UIntPtr BufferSize;
            public System.Collections.Generic.Dictionary<string, string> ServiceDisplayNames;
            public System.Collections.Generic.List<string> LogLines;
            public string SearchText;
            public Microsoft.Win32.RegistryView RegistryScope;
            public int RowCount;
            public int SortOrder;
            public System.Data.DataTable ResultTable;
            public System.Windows.Forms.DataGridView Grid;
            public System.Threading.Tasks.Task<int> CountTask;
            public MainForm Owner;
            public bool IsCancelled;
        }
    }
}
