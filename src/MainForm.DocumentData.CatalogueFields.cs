/*
 * Builds and drives a small progress window owned by MainForm, and declares DocumentData's fields,
 * its string properties and the order of its loading steps. The window's constructor reads its
 * settings from integer lookups, places itself against a parent form, and adds a progress bar and
 * a status label. UpdateProgress either hands the call back through JobHolder with the same
 * progress object, or writes the bar range, value and a status text and then refreshes.
 * DocumentData's constructor stores the file path and then runs five steps in a fixed order. Its
 * public properties read and write private string fields directly.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        
        internal sealed partial class ExportCompletionState : System.Windows.Forms.Form
        {
            
            /// <summary>
            /// Window settings come from Constants.GetResourceId lookups, not from literals. The
            /// position is set only after the size call, because the placement formulas use this
            /// form's own measures.
            /// </summary>
            public ExportCompletionState(System.Windows.Forms.Form parent)
            {
                ComponentHolder074.Invoke(this, parent);
                
                // A flag read as an integer becomes true for any nonzero value and false only for
                // zero; the flags below follow the same rule.
                SplashOptions.Invoke(this, Constants.GetResourceId(62688) != 0);
                
                FontRegistry.Invoke(this, Constants.GetResourceId(62692) != 0);
                
                //
                //Size
                //
                SizeProxy.Invoke(this, new System.Drawing.Size(Constants.GetResourceId(62696), Constants.GetResourceId(62700)));
                
                FormFlagProxy.Invoke(this, Constants.GetResourceId(62704) != 0);
                
                SingletonHolder49.Invoke(this, Constants.GetResourceId(62708) != 0);
                
                RulePanel.Invoke(this, Constants.GetResourceId(62712) != 0);
                
                //
                //FormBorderStyle
                //
                BorderStyleProxy.Invoke(this, ((System.Windows.Forms.FormBorderStyle)(Constants.GetResourceId(62716))));
                
                //
                //StartPosition
                //
                StartPositionProxy.Invoke(this, ((System.Windows.Forms.FormStartPosition)(Constants.GetResourceId(62720))));
                
                // The result is the parent's value plus the gap between a parent measure and this
                // form's measure, divided by a looked-up divisor. For a parent at 100 whose
                // measure is 800, against this form's 400, the result is 100 + 400 / divisor. The
                // division is integer division, so any remainder is dropped. A negative gap, when
                // the form is larger, puts it before the parent's edge. A zero divisor would throw
                // DivideByZeroException.
                SingletonHolder138.Invoke(this, ComponentHolder024.Call(parent) + ((SelfHolder1232.Call(parent) - SelfHolder1232.Invoke(this)) / Constants.GetResourceId(62724)));
                
                // Uses the same formula as the previous step, built from ParentTopProxy and
                // StaticHolder034 instead, so this form's value also comes from the parent's value
                // plus a divided difference.
                TopProxy.Invoke(this, (ParentTopProxy.Call(parent) + (StaticHolder034.Call(parent) - StaticHolder034.Invoke(this)) / Constants.GetResourceId(62728)));
                
                //
                //Padding
                //
                System.Windows.Forms.ScrollableControl.DockPaddingEdges firstPadding = DockPaddingProxy.Invoke(this);
                
                // One lookup is stored here so that both of the next two calls get the same
                // number, one through a fresh DockPaddingProxy result and one through the instance
                // captured above.
                int firstPaddingValue;
                Holder121.Call(DockPaddingProxy.Invoke(this), firstPaddingValue = Constants.GetResourceId(62732));
                InstanceHolder001.Call(firstPadding, firstPaddingValue);
                // The second edge value repeats the first one's pattern with its own lookup and
                // setters.
                System.Windows.Forms.ScrollableControl.DockPaddingEdges secondPadding = DockPaddingProxy.Invoke(this);
                int secondPaddingValue;
                HistoryRing.Call(DockPaddingProxy.Invoke(this), secondPaddingValue = Constants.GetResourceId(62736));
                InstanceHolder069.Call(secondPadding, secondPaddingValue);
                
                //Progress bar
                progressBar = new System.Windows.Forms.ProgressBar();
                // Any integer converts to DockStyle without a check, so the lookup alone decides
                // the docking.
                JsonMapper.Call(progressBar, (System.Windows.Forms.DockStyle)(Constants.GetResourceId(62740)));
                // Sets the bar's starting position through the same setter that UpdateProgress
                // later uses for progress.Value.
                InstanceHolder029.Call(progressBar, Constants.GetResourceId(62744));
                // The bar is added before the label, so their order in the control collection,
                // which docking depends on, is bar first and label second.
                App.RowHolder.Call(ControlsProxy.Invoke(this), progressBar);
                
                //Label area
                statusLabel = new System.Windows.Forms.Label();
                // The label starts empty and gets its text only on the first UpdateProgress that
                // goes past the JobHolder branch.
                ControlTextSetter.Call(statusLabel, "");
                JsonMapper.Call(statusLabel, (System.Windows.Forms.DockStyle)(Constants.GetResourceId(62748)));
                App.RowHolder.Call(ControlsProxy.Invoke(this), statusLabel);
            }
            
            /// <summary>
            /// Accepts any IAsyncResult but acts only on an ActivityProgressInfo; any other result,
            /// or null, is ignored without error.
            /// </summary>
            public void UpdateProgress(System.IAsyncResult result)
            {
                if ((result is FileWriterStarter.ActivityProgressInfo))
                {
                    // The cast makes overload resolution pick the typed overload, so this call
                    // does not re-enter the IAsyncResult version.
                    UpdateProgress(((FileWriterStarter.ActivityProgressInfo)(result)));
                }
            }
            
            /// <summary>
            /// Either hands the call back through JobHolder and returns at once, or updates the
            /// bar's range and value, the label text and a state flag, and then refreshes.
            /// </summary>
            public void UpdateProgress(FileWriterStarter.ActivityProgressInfo progress)
            {
                string activityText;
                // When Holder114 reports true, nothing is touched here, and the same progress
                // object is passed back through JobHolder so that this method runs again.
                if (Holder114.Invoke(this))
                {
                    MainForm.ExportCompletionState self = this;
                    // The delegate's signature matches this overload only, so it binds here and
                    // not to the IAsyncResult version.
                    MainForm.ExportCompletionState.ProgressUpdateHandler handler = new MainForm.ExportCompletionState.ProgressUpdateHandler(UpdateProgress);
                    // The array's length and the index used for progress both come from lookups,
                    // and they must agree with the delegate's single parameter.
                    object[] args = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62668));
                    args[Constants.GetResourceId(62672)] = progress;
                    // The early return keeps this pass from also changing the controls; the pass
                    // that JobHolder starts does the update instead.
                    JobHolder.Invoke(self, handler, args);
                    return;
                }
                
                //Update progress bar
                SharedHolder078.Call(progressBar, Constants.GetResourceId(62676));
                // Maximum is passed before Value, so the bound from this progress object is
                // already in place when the value is applied.
                InstanceHolder033.Call(progressBar, progress.Maximum);
                InstanceHolder029.Call(progressBar, progress.Value);
                
                //Show current state
                if ((((int)(progress.Activity)) == Constants.GetResourceId(62680)))
                {
                    // For one activity code, the text is progress.Name placed between two resource
                    // strings.
                    activityText = Aligner.Invoke(ResourceStrings.GetKey(225294), progress.Name, ResourceStrings.GetKey(12630));
                }
                else
                {
                    // For every other activity code, the text comes from the ExtractionActivity
                    // type together with the activity value.
                    activityText = SharedInstanceHolder114.Invoke(QueueHolder.Invoke(typeof(FileWriterStarter.ExtractionActivity).TypeHandle), progress.Activity);
                }
                // Both branches feed a single label text, so the status line has the same framing
                // whatever the activity is.
                ControlTextSetter.Call(statusLabel, ExplorerSlot114.Invoke(ResourceStrings.GetKey(225329), activityText));
                
                // The flag value comes from a lookup and follows the same nonzero rule as the
                // constructor flags.
                StateFlagProxy.Invoke(this, Constants.GetResourceId(62684) != 0);
                
                // Runs after every control change, once per update that reaches this point.
                RefreshProxy.Invoke(this);
            }
            
            //Declare delegates
            private delegate void ProgressUpdateHandler(FileWriterStarter.ActivityProgressInfo progress);
        }
        
        private sealed partial class DocumentData
        {
            
            //Declare public variables
            public int EntryCount;
            
            /// <summary>
            /// Holds an XmlNamespaceManager; it has no initializer, so it is null until assigned.
            /// </summary>
            private System.Xml.XmlNamespaceManager NamespaceManager;
            
            /// <summary>
            /// The string-array fields have no initializer, so each one is null until assigned,
            /// whether it is public or private.
            /// </summary>
            public string[] Column01;
            
            public string[] Column02;
            
            public string[] Column03;
            
            public string[] Column04;
            
            public string[] Column05;
            
            public string[] AutoInstallNodePaths;
            
            public string[] Column07;
            
            public string[] Column08;
            
            public string[] Column09;
            
            public string[] CatalogTitleNodePaths;
            
            public string[] Column11;
            
            public string[] Column12;
            
            private string[] Column13;
            
            public string[] Column14;
            
            private string[] Column15;
            
            public string[] Column16;
            
            public string[] CatalogDescriptionPaths;
            
            public string[] CatalogKeywordPaths;
            
            public string[] CatalogIconPaths;
            
            public string[] Column20;
            
            public string[] Column21;
            
            public string[] Column22;
            
            private string[] Column23;
            
            private string[] Column24;
            
            private string[] Column25;
            
            private string[] Column26;
            
            public string[] Column27;
            
            public string[] Column28;
            
            private string[] Column29;
            
            private string[] Column30;
            
            private string[] Column31;
            
            private string[] Column32;
            
            private string[] Column33;
            
            private string[] Column34;
            
            private string[] Column35;
            
            private string[] Column36;
            
            private string[] Column37;
            
            public string[] ArgumentPaths;
            
            private string[] Column39;
            
            private string[] Column40;
            
            private string[] Column41;
            
            private string[] Column42;
            
            public string[] Column43;
            
            public string[] Column44;
            
            public string[] Column45;
            
            public string[] Column46;
            
            public string[] Column47;
            
            public string[] Column48;
            
            public string[] Column49;
            
            private string[] Column50;
            
            private string[] Column51;
            
            private string[] Column52;
            
            private string[] Column53;
            
            private string[] Column54;
            
            private string[] Column55;
            
            private string[] Column56;
            
            private string[] Column57;
            
            public string[] Column58;
            
            private string[] Column59;
            
            private string[] Column60;
            
            public string[] Column61;
            
            public string[] Column62;
            
            private string[] Column63;
            
            private string[] Column64;
            
            public string[] Column65;
            
            private string[] Column66;
            
            private string[] Column67;
            
            public string[] Column68;

            //Declare private variables
            private string genTitle;

            private string genDescription;

            private string genPublisher;

            private string genSoftwareVersion;

            private string genCustomId;

            private string genReleaseDate;

            private string genAutoInstall;

            private string genOwners;

            private string genContacts;

            private string catLanguage;

            private string catTitle;

            private string catUserCategories;

            private string catInfoUrl;

            private string catInfoUrlText;

            private string catDescription;

            private string catKeywords;

            private string catIcon;

            /// <summary>
            /// Starts as an empty string, but the constructor overwrites it before any other step
            /// runs.
            /// </summary>
            private string FilePath = "";
            
            //Declare new obj
            private System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            
            /// <summary>
            /// The order of the steps is fixed: the path is stored first because LoadDocument
            /// follows, and ResetFields runs after LoadDocument and before InitializeColumns,
            /// FillFromXml and LoadStringTables.
            /// </summary>
            public DocumentData(string filePath)
            {
                FilePath = filePath;
                
                LoadDocument();
                
                // If this step moved after FillFromXml, it would blank whatever that step stored
                // in the fields it resets.
                ResetFields();
                
                InitializeColumns();
                
                FillFromXml();
                
                LoadStringTables();
            }
            
            //Getter and setters
            public string App_GEN_Title
            {
                // This property, like each of the seventeen below it, stores and returns its
                // private field as given, with no check, so null or empty values pass through
                // unchanged.
                get
                {
                    return genTitle;
                }
                set
                {
                    genTitle = value;
                }
            }
            
            public string App_GEN_Description
            {
                get
                {
                    return genDescription;
                }
                set
                {
                    genDescription = value;
                }
            }
            
            public string App_GEN_Publisher
            {
                get
                {
                    return genPublisher;
                }
                set
                {
                    genPublisher = value;
                }
            }
            
            public string App_GEN_SoftwareVersion
            {
                get
                {
                    return genSoftwareVersion;
                }
                set
                {
                    genSoftwareVersion = value;
                }
            }
            
            public string App_GEN_CustomId
            {
                get
                {
                    return genCustomId;
                }
                set
                {
                    genCustomId = value;
                }
            }
            
            public string App_GEN_ReleaseDate
            {
                get
                {
                    return genReleaseDate;
                }
                set
                {
                    genReleaseDate = value;
                }
            }
            
            public string App_GEN_AutoInstall
            {
                get
                {
                    return genAutoInstall;
                }
                set
                {
                    genAutoInstall = value;
                }
            }
            
            public string App_GEN_Owners
            {
                get
                {
                    return genOwners;
                }
                set
                {
                    genOwners = value;
                }
            }
            
            public string App_GEN_Contacts
            {
                get
                {
                    return genContacts;
                }
                set
                {
                    genContacts = value;
                }
            }
            
            public string App_CAT_Language
            {
                get
                {
                    return catLanguage;
                }
                set
                {
                    catLanguage = value;
                }
            }
            
            public string App_CAT_Title
            {
                get
                {
                    return catTitle;
                }
                set
                {
                    catTitle = value;
                }
            }
            
            public string App_CAT_UserCategories
            {
                get
                {
                    return catUserCategories;
                }
                set
                {
                    catUserCategories = value;
                }
            }
            
            public string App_CAT_InfoUrl
            {
                get
                {
                    return catInfoUrl;
                }
                set
                {
                    catInfoUrl = value;
                }
            }
            
            public string App_CAT_InfoUrlText
            {
                get
                {
                    return catInfoUrlText;
                }
                set
                {
                    catInfoUrlText = value;
                }
            }
            
            public string App_CAT_Description
            {
                get
                {
                    return catDescription;
                }
                set
                {
                    catDescription = value;
                }
            }
            
            public string App_CAT_Keywords
            {
                get
                {
                    return catKeywords;
                }
                set
                {
                    catKeywords = value;
                }
            }
            
            public string App_CAT_Icon
            {
                get
                {
                    return catIcon;
                }
                set
                {
                    catIcon = value;
                }
            }
            
            //Reset text variables
            private void ResetFields()
            {
                // Makes seventeen calls, each passing this instance and an empty string. That is
                // the same number as the gen and cat fields declared above.
                FieldProxy01.Invoke(this, "");
                SelfHolder312.Invoke(this, "");
                ExplorerSlot130.Invoke(this, "");
                FieldProxy04.Invoke(this, "");
                Holder010.Invoke(this, "");
                ExplorerSlot17.Invoke(this, "");
                FieldProxy07.Invoke(this, "");
                FieldProxy08.Invoke(this, "");
                ExplorerSlot80.Invoke(this, "");
                FieldProxy10.Invoke(this, "");
                SnapHolder.Invoke(this, "");
                HeaderMap.Invoke(this, "");
                FieldProxy13.Invoke(this, "");
                FieldProxy14.Invoke(this, "");
                ManagerHolder.Invoke(this, "");
                FieldProxy16.Invoke(this, "");
                CacheEntry.Invoke(this, "");
            }
        }
        
    }
}
