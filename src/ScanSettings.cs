namespace App {

    /// <summary>
    /// All Program Global/Shared Vars/Variables
    /// </summary>
    public static class ScanSettings {

        /// <summary>
        /// All backing fields are static with no initializer. Every bool starts as false and every
        /// string starts as null until something assigns it. Code that reads a path before it has
        /// been saved must therefore handle null, not only empty text.
        /// </summary>
        private static bool regSearchKeyExcludeHKLMSWClasses; //RegSearchKeyExcludeHKLMSWClasses
        private static bool regSearchKeyExcludeHKCUSWClasses; //RegSearchKeyExcludeHKCUSWClasses
        private static bool fileWatchEvtChgAttribute; //FileWatchEvtChgAttribute
        private static bool fileWatchEvtChgCreateTime; //FileWatchEvtChgCreateTime
        private static bool fileWatchEvtChgDirName; //FileWatchEvtChgDirName 
        private static bool fileWatchEvtChgFileName; //FileWatchEvtChgFileName
        private static bool fileWatchEvtChgLastAccess; //FileWatchEvtChgLastAccess 
        private static bool fileWatchEvtChgLastWrite; //FileWatchEvtChgLastWrite 
        private static bool fileWatchEvtChgSecurity; //FileWatchEvtChgSecurity 
        private static bool fileWatchEvtChgSize; //FileWatchEvtChgSize
        private static bool fileWatchEvtCreated; //FileWatchEvtCreated
        private static bool fileWatchEvtDeleted; //FileWatchEvtDeleted
        private static bool fileWatchEvtDisposed; //FileWatchEvtDisposed
        private static bool fileWatchEvtError; //FileWatchEvtError
        private static bool fileWatchEvtRenamed; //FileWatchEvtRenamed
        private static bool fileWatchEvtPathAvail; //FileWatchEvtPathAvail
        /// <summary>
        /// These path fields hold whatever the last dialog returned. Nothing here checks that the
        /// folder or file still exists, so a stale or deleted path is handed back as it is.
        /// </summary>
        private static string lastFoldPath_NTFSPerms; //LastFoldPath_NTFSPerms
        private static string lastFilePath_NTFSPerms; //LastFilePath_NTFSPerms
        private static string lastFoldPath_FileWatcher; //LastFoldPath_FileWatcher
        private static string lastFilePath_FileWatcher; //LastFilePath_FileWatcher
        private static string lastFilePath_MSISelect; //LastFilePath_MSISelect
        private static string lastFoldPath_MSIExtract; //LastFoldPath_MSIExtract
        private static string lastFoldPath_ExportdgvCSV; //LastFoldPath_ExportdgvCSV
        private static string lastFoldPath_ExportdgvXML; //LastFoldPath_ExportdgvXML
        private static string lastFoldPath_ExportdgvTXT; //LastFoldPath_ExportdgvTXT
        private static bool shortCutPublicDeskTop; //ShortCutPublicDeskTop
        private static bool shortCutPublicStartMenu; //ShortCutPublicStartMenu
        private static bool shortCutCurUserDeskTop; //ShortCutCurUserDeskTop
        private static bool shortCutCurUserStartMenu; //ShortCutCurUserStartMenu
        private static bool shortCutCurUserQuickLaunch; //ShortCutCurUserQuickLaunch
        /// <summary>
        /// A single string holds only one computer name. Each new assignment overwrites the
        /// previous one, so no history of earlier names is kept here.
        /// </summary>
        private static string lastRemoteComputerName; //LastRemoteComputerName
        private static bool show_cbx1_Apps_HKLM_RegDetect_All; //Show_cbx1_Apps_HKLM_RegDetect_All
        private static bool show_cbx1_Apps_HKLM_RegDetect_Today; //Show_cbx1_Apps_HKLM_RegDetect_Today
        private static bool show_cbx1_Apps_Installed_Summary; //Show_cbx1_Apps_Installed_Summary
        private static bool show_cbx1_BIOS; //Show_cbx1_BIOS
        private static bool show_cbx1_Cmd_Prompt_32bit_This_Computer; //Show_cbx1_Cmd_Prompt_32bit_This_Computer
        private static bool show_cbx1_Cmd_Prompt_64bit_This_Computer; //Show_cbx1_Cmd_Prompt_64bit_This_Computer
        private static bool show_cbx1_Common_PgmFiles_RegVals; //Show_cbx1_Common_PgmFiles_RegVals
        private static bool show_cbx1_DCOM_Applications; //Show_cbx1_DCOM_Applications
        private static bool show_cbx1_Disk; //Show_cbx1_Disk
        private static bool show_cbx1_DOS_Command; //Show_cbx1_DOS_Command
        private static bool show_cbx1_DotNet_Install_Info; //Show_cbx1_DotNet_Install_Info
        private static bool show_cbx1_Environment_Variables; //Show_cbx1_Environment_Variables
        private static bool show_cbx1_File_Associations; //Show_cbx1_File_Associations
        private static bool show_cbx1_Firewall_Domain_Profile_Info; //Show_cbx1_Firewall_Domain_Profile_Info
        private static bool show_cbx1_Firewall_Rules; //Show_cbx1_Firewall_Rules
        private static bool show_cbx1_Firewall_Standard_Profile_Info; //Show_cbx1_Firewall_Standard_Profile_Info
        private static bool show_cbx1_Firewall_Status; //Show_cbx1_Firewall_Status
        private static bool show_cbx1_IPConfig_TESTING; //Show_cbx1_IPConfig_TESTING
        private static bool show_cbx1_LOCAL_Computer_Groups; //Show_cbx1_LOCAL_Computer_Groups
        private static bool show_cbx1_LOCAL_Computer_Users; //Show_cbx1_LOCAL_Computer_Users
        private static bool show_cbx1_LOCAL_Known_Folders; //Show_cbx1_LOCAL_Known_Folders
        private static bool show_cbx1_Memory_Cache; //Show_cbx1_Memory_Cache
        private static bool show_cbx1_Memory_Physical; //Show_cbx1_Memory_Physical
        private static bool show_cbx1_Network_Adapter; //Show_cbx1_Network_Adapter
        private static bool show_cbx1_NTFS_File_Permissions; //Show_cbx1_NTFS_File_Permissions
        private static bool show_cbx1_NTFS_Folder_Permissions; //Show_cbx1_NTFS_Folder_Permissions
        private static bool show_cbx1_ODBC_DSN; //Show_cbx1_ODBC_DSN
        private static bool show_cbx1_Port_IPv4_Connections; //Show_cbx1_Port_IPv4_Connections
        private static bool show_cbx1_PowerShell_Command; //Show_cbx1_PowerShell_Command
        private static bool show_cbx1_Processes; //Show_cbx1_Processes
        private static bool show_cbx1_Processor; //Show_cbx1_Processor
        private static bool show_cbx1_Scheduled_Tasks; //Show_cbx1_Scheduled_Tasks
        private static bool show_cbx1_Services; //Show_cbx1_Services
        private static bool show_cbx1_Shared_Folders; //Show_cbx1_Shared_Folders
        private static bool show_cbx1_ShortCuts; //Show_cbx1_ShortCuts
        private static bool show_cbx1_Sound_Devices; //Show_cbx1_Sound_Devices
        private static bool show_cbx1_StartUp_Pgms; //Show_cbx1_StartUp_Pgms
        private static bool show_cbx1_System_Drivers; //Show_cbx1_System_Drivers
        private static bool show_cbx1_Updates_Important_Available; //Show_cbx1_Updates_Important_Available
        private static bool show_cbx1_Updates_QFE_Installed; //Show_cbx1_Updates_QFE_Installed
        private static bool show_cbx1_User_Last_Logon_Time; //Show_cbx1_User_Last_Logon_Time
        private static bool show_cbx1_Video; //Show_cbx1_Video
        private static bool show_cbx1_WiFi_Networks; //Show_cbx1_WiFi_Networks
        private static bool show_WMI_CIM_Classes; //Show_WMI_CIM_Classes
        private static bool show_WMI_MSFT_Classes; //Show_WMI_MSFT_Classes
        private static bool show_WMI_PERF_Classes; //Show_WMI_PERF_Classes
        private static bool show_WMI_SYS_Classes; //Show_WMI_SYS_Classes
        private static bool show_CM_Collection_Classes; //Show_CM_Collection_Classes
        private static bool show_CM_Inventory_Classes; //Show_CM_Inventory_Classes
        private static bool general_Show_ExtraInfo_CtrInfoSummary; //General_Show_ExtraInfo_CtrInfoSummary
        private static bool general_Show_DNSLookUp_Port_IPv4_Connections; //General_Show_DNSLookUp_Port_IPv4_Connections
        private static bool general_Use_ExtChar_ForGridExport_RecSeparator; //General_Use_ExtChar_ForGridExport_RecSeparator
        private static bool show_cbx1_IESecurity_Settings; //Show_cbx1_IESecurity_Settings
        private static bool show_cbx1_FileFind; //Show_cbx1_FileFind
        /// <summary>
        /// The server and site names are stored as given. An empty string, null or a name with
        /// spaces all reach callers unchanged, so any checking belongs to the code that uses them.
        /// </summary>
        private static string cmServerName; //CMServerName
        private static string cmSiteName; //CMSiteName

        /// <summary>
        /// This Is For Registry Search Tweak
        /// </summary>
        public static bool RegSearchKeyExcludeHKLMSWClasses {
            // With no initializer the getter returns false until a value is assigned. In that
            // state, HKLM software classes are not excluded from a registry search.
            get { return regSearchKeyExcludeHKLMSWClasses; }
            set { regSearchKeyExcludeHKLMSWClasses = value; }
        }

        /// <summary>
        /// This Is For Registry Search Tweak
        /// </summary>
        public static bool RegSearchKeyExcludeHKCUSWClasses {
            // This is the HKCU counterpart of the flag above and is kept separate from it.
            // Excluding one hive leaves the other hive's setting as it was.
            get { return regSearchKeyExcludeHKCUSWClasses; }
            set { regSearchKeyExcludeHKCUSWClasses = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgAttribute {
            get { return fileWatchEvtChgAttribute; }
            set { fileWatchEvtChgAttribute = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgCreateTime {
            get { return fileWatchEvtChgCreateTime; }
            set { fileWatchEvtChgCreateTime = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgDirName {
            get { return fileWatchEvtChgDirName; }
            set { fileWatchEvtChgDirName = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgFileName {
            get { return fileWatchEvtChgFileName; }
            set { fileWatchEvtChgFileName = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgLastAccess {
            get { return fileWatchEvtChgLastAccess; }
            set { fileWatchEvtChgLastAccess = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgLastWrite {
            get { return fileWatchEvtChgLastWrite; }
            set { fileWatchEvtChgLastWrite = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgSecurity {
            get { return fileWatchEvtChgSecurity; }
            set { fileWatchEvtChgSecurity = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtChgSize {
            get { return fileWatchEvtChgSize; }
            set { fileWatchEvtChgSize = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtCreated {
            get { return fileWatchEvtCreated; }
            set { fileWatchEvtCreated = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtDeleted {
            get { return fileWatchEvtDeleted; }
            set { fileWatchEvtDeleted = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtDisposed {
            get { return fileWatchEvtDisposed; }
            set { fileWatchEvtDisposed = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtError {
            get { return fileWatchEvtError; }
            set { fileWatchEvtError = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtRenamed {
            get { return fileWatchEvtRenamed; }
            set { fileWatchEvtRenamed = value; }
        }

        /// <summary>
        /// This is used with FileWatcher.
        /// </summary>
        public static bool FileWatchEvtPathAvail {
            get { return fileWatchEvtPathAvail; }
            set { fileWatchEvtPathAvail = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last folder path used.  
        /// Used with BrowseFolder method.
        /// </summary>
        public static string LastFoldPath_NTFSPerms {
            get { return lastFoldPath_NTFSPerms; }
            set { lastFoldPath_NTFSPerms = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last file path used.  
        /// Used with Dialogs OpenFileDialog method.
        /// </summary>
        public static string LastFilePath_NTFSPerms {
            get { return lastFilePath_NTFSPerms; }
            set { lastFilePath_NTFSPerms = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last folder path used.  
        /// Used with BrowseFolder method.
        /// </summary>
        public static string LastFoldPath_FileWatcher {
            get { return lastFoldPath_FileWatcher; }
            set { lastFoldPath_FileWatcher = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last file path used.  
        /// Used with Dialogs OpenFileDialog method.
        /// </summary>
        public static string LastFilePath_FileWatcher {
            get { return lastFilePath_FileWatcher; }
            set { lastFilePath_FileWatcher = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last file path used.  
        /// Used with Dialogs OpenFileDialog method.
        /// </summary>
        public static string LastFilePath_MSISelect {
            get { return lastFilePath_MSISelect; }
            set { lastFilePath_MSISelect = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last folder path used.  
        /// Used with BrowseFolder method.
        /// </summary>
        public static string LastFoldPath_MSIExtract {
            get { return lastFoldPath_MSIExtract; }
            set { lastFoldPath_MSIExtract = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last folder path used.  
        /// Used with BrowseFolder method.
        /// </summary>
        public static string LastFoldPath_ExportdgvCSV {
            get { return lastFoldPath_ExportdgvCSV; }
            set { lastFoldPath_ExportdgvCSV = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last folder path used.  
        /// Used with BrowseFolder method.
        /// </summary>
        public static string LastFoldPath_ExportdgvXML {
            get { return lastFoldPath_ExportdgvXML; }
            set { lastFoldPath_ExportdgvXML = value; }
        }

        /// <summary>
        /// This is used for text strings to control save and use of last folder path used.  
        /// Used with BrowseFolder method.
        /// </summary>
        public static string LastFoldPath_ExportdgvTXT {
            get { return lastFoldPath_ExportdgvTXT; }
            set { lastFoldPath_ExportdgvTXT = value; }
        }

        /// <summary>
        /// This is used for Shortcut location for tools on remote computer:
        /// FALSE = C:\Users\Public\Desktop\ for .lnk files; TRUE = Commandline execute file; %SystemRoot%\explorer.exe shell:Common Desktop
        /// </summary>
        public static bool ShortCutPublicDeskTop {
            get { return shortCutPublicDeskTop; }
            set { shortCutPublicDeskTop = value; }
        }

        /// <summary>
        /// This is used for Shortcut location for tools on remote computer:
        /// FALSE = C:\ProgramData\Microsoft\Windows\Start Menu\VELRERIA-Slave; TRUE = Commandline execute file; %SystemRoot%\explorer.exe shell:Common Start Menu
        /// </summary>
        public static bool ShortCutPublicStartMenu {
            get { return shortCutPublicStartMenu; }
            set { shortCutPublicStartMenu = value; }
        }

        /// <summary>
        /// This is used for Shortcut location for tools on remote computer:
        /// FALSE = C:\Users\[Userid]\Desktop\ for .lnk files; TRUE = Commandline execute file; %SystemRoot%\explorer.exe shell:Desktop
        /// </summary>
        public static bool ShortCutCurUserDeskTop {
            get { return shortCutCurUserDeskTop; }
            set { shortCutCurUserDeskTop = value; }
        }

        /// <summary>
        /// This is used for Shortcut location for tools on remote computer:
        /// FALSE = Does not "Work-AVoid-USE" - C:\Users\[Userid]\AppData\Roaming\Microsoft\Windows\Start Menu\VELRERIA-Slave; TRUE = Commandline execute file; %SystemRoot%\explorer.exe shell:Start Menu
        /// </summary>
        public static bool ShortCutCurUserStartMenu {
            get { return shortCutCurUserStartMenu; }
            set { shortCutCurUserStartMenu = value; }
        }

        /// <summary>
        /// This is used for Shortcut location for tools on remote computer:
        /// FALSE = C:\Users\[Userid]\AppData\Roaming\Microsoft\Internet Explorer\Quick Launch for .lnk files; TRUE = Commandline execute file; %SystemRoot%\explorer.exe shell:Quick Launch
        /// </summary>
        public static bool ShortCutCurUserQuickLaunch {
            get { return shortCutCurUserQuickLaunch; }
            set { shortCutCurUserQuickLaunch = value; }
        }

        /// <summary>
        /// This Is For Small Remote Computer Name Select Group
        /// </summary>
        public static string LastRemoteComputerName {
            get { return lastRemoteComputerName; }
            set { lastRemoteComputerName = value; }
        }

        /// <summary>
        /// This is used for Registry Constant - HKLM\SOFTWARE\
        /// </summary>
        public static bool Show_cbx1_Apps_HKLM_RegDetect_All {
            get { return show_cbx1_Apps_HKLM_RegDetect_All; }
            set { show_cbx1_Apps_HKLM_RegDetect_All = value; }
        }

        /// <summary>
        /// This Is For Installation_Date = DateTime.Today.ToString("yyyyMMdd") Option
        /// </summary>
        public static bool Show_cbx1_Apps_HKLM_RegDetect_Today {
            get { return show_cbx1_Apps_HKLM_RegDetect_Today; }
            set { show_cbx1_Apps_HKLM_RegDetect_Today = value; }
        }

        /// <summary>
        /// This Is For Sorted Summary Info Of Installed Apps.
        /// </summary>
        public static bool Show_cbx1_Apps_Installed_Summary {
            get { return show_cbx1_Apps_Installed_Summary; }
            set { show_cbx1_Apps_Installed_Summary = value; }
        }

        /// <summary>
        /// This is Used for "Win32_BIOS"
        /// </summary>
        public static bool Show_cbx1_BIOS {
            get { return show_cbx1_BIOS; }
            set { show_cbx1_BIOS = value; }
        }

        /// <summary>
        /// This is Used for "CommandPromptx86"
        /// </summary>
        public static bool Show_cbx1_Cmd_Prompt_32bit_This_Computer {
            get { return show_cbx1_Cmd_Prompt_32bit_This_Computer; }
            set { show_cbx1_Cmd_Prompt_32bit_This_Computer = value; }
        }

        /// <summary>
        /// This is Used for "CommandPromptx64"
        /// </summary>
        public static bool Show_cbx1_Cmd_Prompt_64bit_This_Computer {
            get { return show_cbx1_Cmd_Prompt_64bit_This_Computer; }
            set { show_cbx1_Cmd_Prompt_64bit_This_Computer = value; }
        }

        /// <summary>
        /// This is Used for "Win32_Environment" values
        /// </summary>
        public static bool Show_cbx1_Common_PgmFiles_RegVals {
            get { return show_cbx1_Common_PgmFiles_RegVals; }
            set { show_cbx1_Common_PgmFiles_RegVals = value; }
        }

        /// <summary>
        /// This is Used for "Win32_DCOMApplication"
        /// </summary>
        public static bool Show_cbx1_DCOM_Applications {
            get { return show_cbx1_DCOM_Applications; }
            set { show_cbx1_DCOM_Applications = value; }
        }

        /// <summary>
        /// This is Used for "Win32_LogicalDisk" but set for fixed disk DriveType = 3.  Can change DriveType to show other info.
        /// </summary>
        public static bool Show_cbx1_Disk {
            get { return show_cbx1_Disk; }
            set { show_cbx1_Disk = value; }
        }

        /// <summary>
        /// This is Used for "DOSCommand"
        /// </summary>
        public static bool Show_cbx1_DOS_Command {
            get { return show_cbx1_DOS_Command; }
            set { show_cbx1_DOS_Command = value; }
        }

        /// <summary>
        /// This is Used for "DotNetInstallInfo"
        /// </summary>
        public static bool Show_cbx1_DotNet_Install_Info {
            get { return show_cbx1_DotNet_Install_Info; }
            set { show_cbx1_DotNet_Install_Info = value; }
        }

        /// <summary>
        /// This is Used for "EnvironmentVariablesOfAllUsers"
        /// </summary>
        public static bool Show_cbx1_Environment_Variables {
            get { return show_cbx1_Environment_Variables; }
            set { show_cbx1_Environment_Variables = value; }
        }

        /// <summary>
        /// This is Used for "WMIFileAssociationsAll"
        /// </summary>
        public static bool Show_cbx1_File_Associations {
            get { return show_cbx1_File_Associations; }
            set { show_cbx1_File_Associations = value; }
        }

        /// <summary>
        /// This is Used for "Firewall_Domain_Profile_Info"
        /// </summary>
        public static bool Show_cbx1_Firewall_Domain_Profile_Info {
            get { return show_cbx1_Firewall_Domain_Profile_Info; }
            set { show_cbx1_Firewall_Domain_Profile_Info = value; }
        }

        /// <summary>
        /// This is Used for "Firewall_Rules_Enabled_All"
        /// </summary>
        public static bool Show_cbx1_Firewall_Rules {
            get { return show_cbx1_Firewall_Rules; }
            set { show_cbx1_Firewall_Rules = value; }
        }

        /// <summary>
        /// This is Used for "Firewall_Standard_Profile_Info"
        /// </summary>
        public static bool Show_cbx1_Firewall_Standard_Profile_Info {
            get { return show_cbx1_Firewall_Standard_Profile_Info; }
            set { show_cbx1_Firewall_Standard_Profile_Info = value; }
        }

        /// <summary>
        /// This is Used for "Firewall_Status_StdDomain"
        /// </summary>
        public static bool Show_cbx1_Firewall_Status {
            get { return show_cbx1_Firewall_Status; }
            set { show_cbx1_Firewall_Status = value; }
        }

        /// <summary>
        /// This is Used for "IPConfig"
        /// </summary>
        public static bool Show_cbx1_IPConfig_TESTING {
            get { return show_cbx1_IPConfig_TESTING; }
            set { show_cbx1_IPConfig_TESTING = value; }
        }

        /// <summary>
        /// This is Used for "LocalGroup"
        /// </summary>
        public static bool Show_cbx1_LOCAL_Computer_Groups {
            get { return show_cbx1_LOCAL_Computer_Groups; }
            set { show_cbx1_LOCAL_Computer_Groups = value; }
        }

        /// <summary>
        /// This is Used for "LocalUser"
        /// </summary>
        public static bool Show_cbx1_LOCAL_Computer_Users {
            get { return show_cbx1_LOCAL_Computer_Users; }
            set { show_cbx1_LOCAL_Computer_Users = value; }
        }

        /// <summary>
        /// FYI - PS 5.1 Support .... SHGetKnownFolderPath calls can be replaced in PS 6.0 and higher.... [System.Environment]::GetFolderPath()
        /// </summary>
        public static bool Show_cbx1_LOCAL_Known_Folders {
            get { return show_cbx1_LOCAL_Known_Folders; }
            set { show_cbx1_LOCAL_Known_Folders = value; }
        }

        /// <summary>
        /// This is Used for "Win32_CacheMemory"
        /// </summary>
        public static bool Show_cbx1_Memory_Cache {
            get { return show_cbx1_Memory_Cache; }
            set { show_cbx1_Memory_Cache = value; }
        }

        /// <summary>
        /// This is Used for "Win32_PhysicalMemory"
        /// </summary>
        public static bool Show_cbx1_Memory_Physical {
            get { return show_cbx1_Memory_Physical; }
            set { show_cbx1_Memory_Physical = value; }
        }

        /// <summary>
        /// This is Used for "Win32_NetworkAdapter"
        /// </summary>
        public static bool Show_cbx1_Network_Adapter {
            get { return show_cbx1_Network_Adapter; }
            set { show_cbx1_Network_Adapter = value; }
        }

        /// <summary>
        /// This is Used to show NTFS File Permissions
        /// </summary>
        public static bool Show_cbx1_NTFS_File_Permissions {
            get { return show_cbx1_NTFS_File_Permissions; }
            set { show_cbx1_NTFS_File_Permissions = value; }
        }

        /// <summary>
        /// This is Used to show NTFS Folder Permissions
        /// </summary>
        public static bool Show_cbx1_NTFS_Folder_Permissions {
            get { return show_cbx1_NTFS_Folder_Permissions; }
            set { show_cbx1_NTFS_Folder_Permissions = value; }
        }

        /// <summary>
        /// This is Used for "OdbcDSNInformation"
        /// </summary>
        public static bool Show_cbx1_ODBC_DSN {
            get { return show_cbx1_ODBC_DSN; }
            set { show_cbx1_ODBC_DSN = value; }
        }

        /// <summary>
        /// This is Used for "PortIPv4Connections"
        /// </summary>
        public static bool Show_cbx1_Port_IPv4_Connections {
            get { return show_cbx1_Port_IPv4_Connections; }
            set { show_cbx1_Port_IPv4_Connections = value; }
        }

        /// <summary>
        /// This is Used for "Powershell 2.0 - 5.1 Open"
        /// </summary>
        public static bool Show_cbx1_PowerShell_Command {
            get { return show_cbx1_PowerShell_Command; }
            set { show_cbx1_PowerShell_Command = value; }
        }

        /// <summary>
        /// This is Used for "Processes"
        /// </summary>
        public static bool Show_cbx1_Processes {
            get { return show_cbx1_Processes; }
            set { show_cbx1_Processes = value; }
        }

        /// <summary>
        /// This is Used for "Win32_Processor"
        /// </summary>
        public static bool Show_cbx1_Processor {
            get { return show_cbx1_Processor; }
            set { show_cbx1_Processor = value; }
        }

        /// <summary>
        /// This is Used for "ScheduledTasks_NotMSTasks"
        /// </summary>
        public static bool Show_cbx1_Scheduled_Tasks {
            get { return show_cbx1_Scheduled_Tasks; }
            set { show_cbx1_Scheduled_Tasks = value; }
        }

        /// <summary>
        /// This is Used for "Services"
        /// </summary>
        public static bool Show_cbx1_Services {
            get { return show_cbx1_Services; }
            set { show_cbx1_Services = value; }
        }

        /// <summary>
        /// This is Used for "SharedFolders"
        /// </summary>
        public static bool Show_cbx1_Shared_Folders {
            get { return show_cbx1_Shared_Folders; }
            set { show_cbx1_Shared_Folders = value; }
        }

        /// <summary>
        /// This is Used for "Applications"
        /// </summary>
        public static bool Show_cbx1_ShortCuts {
            get { return show_cbx1_ShortCuts; }
            set { show_cbx1_ShortCuts = value; }
        }

        /// <summary>
        /// This is Used for "Win32_SoundDevice"
        /// </summary>
        public static bool Show_cbx1_Sound_Devices {
            get { return show_cbx1_Sound_Devices; }
            set { show_cbx1_Sound_Devices = value; }
        }

        /// <summary>
        /// This is Used for "StartupPrograms"
        /// </summary>
        public static bool Show_cbx1_StartUp_Pgms {
            get { return show_cbx1_StartUp_Pgms; }
            set { show_cbx1_StartUp_Pgms = value; }
        }

        /// <summary>
        /// This is Used for "Win32_SystemDriver"
        /// </summary>
        public static bool Show_cbx1_System_Drivers {
            get { return show_cbx1_System_Drivers; }
            set { show_cbx1_System_Drivers = value; }
        }

        /// <summary>
        /// This is Used for "UpdatesAvailable_Software_Microsoft_WU_USO_Client"
        /// </summary>
        public static bool Show_cbx1_Updates_Important_Available {
            get { return show_cbx1_Updates_Important_Available; }
            set { show_cbx1_Updates_Important_Available = value; }
        }

        /// <summary>
        /// This is Used for "UpdatesInstalled"
        /// </summary>
        public static bool Show_cbx1_Updates_QFE_Installed {
            get { return show_cbx1_Updates_QFE_Installed; }
            set { show_cbx1_Updates_QFE_Installed = value; }
        }

        /// <summary>
        /// This is Used for "UserLastLogonTime"
        /// </summary>
        public static bool Show_cbx1_User_Last_Logon_Time {
            get { return show_cbx1_User_Last_Logon_Time; }
            set { show_cbx1_User_Last_Logon_Time = value; }
        }

        /// <summary>
        /// This is Used for "Win32_VideoController"
        /// </summary>
        public static bool Show_cbx1_Video {
            get { return show_cbx1_Video; }
            set { show_cbx1_Video = value; }
        }

        /// <summary>
        /// This Is a WIFI Networks Option that is Used Via: Powershell.exe -NoProfile -ExecutionPolicy Bypass
        /// </summary>
        public static bool Show_cbx1_WiFi_Networks {
            get { return show_cbx1_WiFi_Networks; }
            set { show_cbx1_WiFi_Networks = value; }
        }

        /// <summary>
        /// This Is a CM CIM WMI Classes Item
        /// </summary>
        public static bool Show_WMI_CIM_Classes {
            get { return show_WMI_CIM_Classes; }
            set { show_WMI_CIM_Classes = value; }
        }

        /// <summary>
        /// This Is a CM MSFT WMI Classes Item
        /// </summary>
        public static bool Show_WMI_MSFT_Classes {
            get { return show_WMI_MSFT_Classes; }
            set { show_WMI_MSFT_Classes = value; }
        }

        /// <summary>
        /// This Is a CM Performance WMI Classes Item
        /// </summary>
        public static bool Show_WMI_PERF_Classes {
            get { return show_WMI_PERF_Classes; }
            set { show_WMI_PERF_Classes = value; }
        }

        /// <summary>
        /// This Is a CM Security WMI Classes Item
        /// </summary>
        public static bool Show_WMI_SYS_Classes {
            get { return show_WMI_SYS_Classes; }
            set { show_WMI_SYS_Classes = value; }
        }

        /// <summary>
        /// This Is a WMI CM Collection Classes Item
        /// </summary>
        public static bool Show_CM_Collection_Classes {
            get { return show_CM_Collection_Classes; }
            set { show_CM_Collection_Classes = value; }
        }

        /// <summary>
        /// This Item Changes "Inventory Classes" Value within cmdlet function Get-WMINameSpaceClasses within file ExQC_RCC_Lib_V3.ps1
        /// </summary>
        public static bool Show_CM_Inventory_Classes {
            get { return show_CM_Inventory_Classes; }
            set { show_CM_Inventory_Classes = value; }
        }

        /// <summary>
        /// This Item Enables Or Disables the Summary Info of Loggged On User & IPv4 Addresses To Console Area When Control Is Connected.
        /// </summary>
        public static bool General_Show_ExtraInfo_CtrInfoSummary {
            get { return general_Show_ExtraInfo_CtrInfoSummary; }
            set { general_Show_ExtraInfo_CtrInfoSummary = value; }
        }

        /// <summary>
        /// This Item Enables Or Disables the Resolving of IP Address To DNS Names.  May Not Apply In All Environments.  Test On Your Enviornment.
        /// </summary>
        public static bool General_Show_DNSLookUp_Port_IPv4_Connections {
            get { return general_Show_DNSLookUp_Port_IPv4_Connections; }
            set { general_Show_DNSLookUp_Port_IPv4_Connections = value; }
        }

        /// <summary>
        /// This Item Enables or Disables the Use of Extended Characters as a Record Separator vs. Comma (,) Used For CSV Format.
        /// </summary>
        public static bool General_Use_ExtChar_ForGridExport_RecSeparator {
            get { return general_Use_ExtChar_ForGridExport_RecSeparator; }
            set { general_Use_ExtChar_ForGridExport_RecSeparator = value; }
        }

        /// <summary>
        /// This is Used for "IE_Security_Settings"
        /// </summary>
        public static bool Show_cbx1_IESecurity_Settings {
            get { return show_cbx1_IESecurity_Settings; }
            set { show_cbx1_IESecurity_Settings = value; }
        }

        /// <summary>
        /// This is Used for "FileFind"
        /// </summary>
        public static bool Show_cbx1_FileFind {
            get { return show_cbx1_FileFind; }
            set { show_cbx1_FileFind = value; }
        }

        /// <summary>
        /// This is the Last Saved Value of CM Server Name
        /// </summary>
        public static string CMServerName {
            get { return cmServerName; }
            set { cmServerName = value; }
        }

        /// <summary>
        /// This is the Last Saved Value of CM Site Name
        /// </summary>
        public static string CMSiteName {
            get { return cmSiteName; }
            set { cmSiteName = value; }
        }

        /// <summary>
        /// DefaultTitle is a public field, not a property, so any caller can reassign it. Its value
        /// comes from ResourceStrings.GetKey once, when the class is first touched, and after that
        /// it does not follow later resource changes. Static field initializers run before any
        /// property of this class can be read. If GetKey throws here, the class fails to initialize
        /// and every setting in it becomes unreachable for the rest of the process.
        /// </summary>
        public static string DefaultTitle = ResourceStrings.GetKey(446);

        /// <summary>
        /// DefaultMessage follows the same rule as DefaultTitle. It is read once from
        /// ResourceStrings during type initialization, and callers can replace it at any time.
        /// </summary>
        public static string DefaultMessage = ResourceStrings.GetKey(517);

        /// <summary>
        /// Reset is the one method here with a body to fill. Any change to it must cover both the
        /// bool flags and the string paths, because the fields have no other place where they are
        /// set together.
        /// </summary>
        public static void Reset() {
            
        }
    } //end of class
} //end of ns
