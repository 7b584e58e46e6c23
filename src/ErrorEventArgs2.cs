/*
 * Bundles a PathAvailabilityWatcher, an untyped argument object, an OptionSet and a NotifyFilters
 * value into one mutable record. Either constructor fills all four values. Each property then
 * reads or replaces its backing field with no checks, so null values pass through unchanged.
 */
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.DirectoryServices;
using System.ServiceProcess;
using System.Runtime.Caching;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using System.Security.Permissions;

namespace App 
{ 
    public sealed class ErrorEventArgs2 
    { 
 
    	public ErrorEventArgs2(PathAvailabilityWatcher watcher, object arguments, OptionSet argType, NotifyFilters filter) 
    	{ 
    	    _Watcher = watcher;
    	    _Arguments = arguments;
    	    _ArgType = argType;
    	    _Filter = filter;
    	} 
    	
    	/// <summary>
    	/// Fills the filter with a default from Constants.GetResourceId(548), cast directly to
    	/// NotifyFilters. The filter holds whatever flag combination that lookup returns.
    	/// </summary>
    	public ErrorEventArgs2(PathAvailabilityWatcher watcher, object arguments, OptionSet argType) 
    	{ 
    	    _Watcher = watcher;
    	    _Arguments = arguments;
    	    _ArgType = argType;
    	    _Filter = (NotifyFilters)Constants.GetResourceId(548);
    	} 
    	
		private PathAvailabilityWatcher _Watcher;
		public PathAvailabilityWatcher Watcher { 
		    get {
			    return _Watcher;
		    }
		    set {
			    _Watcher = value;
		    } 
		}
		
		private object _Arguments;
		public object Arguments { 
		    get {
			    return _Arguments;
		    }
		    set {
			    _Arguments = value;
		    } 
		}
		
		private OptionSet _ArgType;
		public OptionSet ArgType { 
		    get {
			    return _ArgType;
		    }
		    set {
			    _ArgType = value;
		    } 
		}
		
		/// <summary>
		/// Setting Filter after construction replaces either the value passed in or the looked-up
		/// default.
		/// </summary>
		private NotifyFilters _Filter;
		public NotifyFilters Filter { 
		    get {
			    return _Filter;
		    }
		    set {
			    _Filter = value;
		    } 
		}
		
    }
        
} 
