/*
 * Runs process startup. The static constructor sets the logging flag, then Main initializes,
 * checks for a debugger, and reads default flags. Command-line arguments can then override the
 * elevated-restart, auto-update, logging and splash choices. A non-administrator that asked for a
 * restart gets a ProcessStartInfo built for the current file and started, with a different
 * constant passed to InputSpool on success and on failure. Finally Main starts logging if enabled,
 * then runs either the splash application or MainForm directly, or shows a message when
 * IsElevationAllowed returns false.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace App
{
    internal static class Program
    {
        public static bool LoggingEnabled;

        /// <summary>
        /// The function is bound by export ordinal rather than by name, so shell32 must expose it
        /// at that ordinal.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "#680", CharSet = CharSet.Unicode)]
        public static extern bool IsAdministrator();

        /// <summary>
        /// This runs before Main, so LoggingEnabled holds its resource default before arguments can
        /// override it, and OnCreateMainForm reads the same field.
        /// </summary>
        static Program()
        {
            LoggingEnabled = Constants.GetResourceId(88972) != 0;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            StartupInitializer.Initialize();
            NativeMethods.ThrowIfDebuggerDetected();

            // The cast keeps only the low 8 bits before the zero test, so a resource value of 256
            // gives false.
            bool restartElevated = (byte)Constants.GetResourceId(88892) != 0;
            bool useSplashScreen = (byte)Constants.GetResourceId(88896) != 0;

            HeapTag.Invoke(Constants.GetResourceId(88900) != 0);
            // Which of two resource values decides IsElevated depends on whether IsComRegistered
            // succeeded.
            MainForm.IsElevated = (IsComRegistered() ? Constants.GetResourceId(88908) : Constants.GetResourceId(88904)) != 0;

            string[] commandLineArgs = SharedHolder057.Invoke();
            // Both the start index and the step come from resources. Each argument is tested
            // against all three keys independently, so one argument can set several flags, and a
            // later match overwrites an earlier one.
            int index = Constants.GetResourceId(88912);
            while (index < (int)StringArrayLength.GetStringArrayLength(commandLineArgs))
            {
                string arg = commandLineArgs[index];

                if (ExplorerSlot110.Invoke(arg, ResourceStrings.GetKey(365347)))
                {
                    restartElevated = (byte)Constants.GetResourceId(88916) != 0;
                    AppSettings.IsAutoUpdate = Constants.GetResourceId(88920) != 0;
                }
                if (ExplorerSlot110.Invoke(arg, ResourceStrings.GetKey(365364)))
                {
                    LoggingEnabled = Constants.GetResourceId(88924) != 0;
                }
                if (ExplorerSlot110.Invoke(arg, ResourceStrings.GetKey(365379)))
                {
                    useSplashScreen = (byte)Constants.GetResourceId(88928) != 0;
                }

                index += Constants.GetResourceId(88932);
            }

            // For an administrator, IsAutoUpdate is set here whatever the command line chose, and
            // no restart is attempted.
            if (IsAdministrator())
            {
                AppSettings.IsAutoUpdate = Constants.GetResourceId(88936) != 0;
            }
            else if (restartElevated)
            {
                // The start info is configured by four setter helpers, including the current file
                // as its source, before it is started.
                ProcessStartInfo startInfo = Holder42.Invoke();
                Holder069.InvokeMember(startInfo, ResourceStrings.GetKey(365398));
                ChannelGate.InvokeMember(startInfo, Constants.GetResourceId(88940) != 0);
                SharedInstanceHolder120.InvokeMember(startInfo, CurrentFileSource.Invoke());
                Holder1232.InvokeMember(startInfo, ResourceStrings.GetKey(76448));

                try
                {
                    InstanceHolder49.Invoke(startInfo);
                    InputSpool.Invoke(Constants.GetResourceId(88944));
                }
                catch (Exception)
                {
                    AppSettings.IsAutoUpdate = Constants.GetResourceId(88948) != 0;
                    InputSpool.Invoke(Constants.GetResourceId(88952));
                }
            }

            if (LoggingEnabled)
            {
                LogStarter.Invoke();
            }

            // Launching depends only on IsElevationAllowed. When it returns false, the only action
            // is a message built from a resource key.
            if (IsElevationAllowed())
            {
                if (useSplashScreen)
                {
                    HelmRack.Invoke(new SplashApplication(), args);
                    return;
                }
                ReaderHolder2.Invoke(new MainForm());
                return;
            }

            MessageBoxer.Invoke(ResourceStrings.GetKey(365425));
        }

        /// <summary>
        /// Returns ExplorerSlot82's comparison of the value LoggerHolder yields for a resource key
        /// against TypeRegistry.Target.
        /// </summary>
        public static bool IsElevationAllowed()
        {
            return ExplorerSlot82.Invoke(LoggerHolder.Invoke(ResourceStrings.GetKey(365559), Constants.GetResourceId(88956) != 0), TypeRegistry.Target);
        }

        /// <summary>
        /// Any exception from resolving the type or passing it to ComActivator2 or OptionBag makes
        /// this return the fallback resource constant instead of the success constant.
        /// </summary>
        public static bool IsComRegistered()
        {
            try
            {
                Type comType = InstanceHolder043.Invoke(ResourceStrings.GetKey(365630), Constants.GetResourceId(88960) != 0);
                ComActivator2.Invoke(comType);
                OptionBag.Invoke(comType);
                comType = TypeRegistry.Target;
                return Constants.GetResourceId(88964) != 0;
            }
            catch (Exception)
            {
                return Constants.GetResourceId(88968) != 0;
            }
        }

        /// <summary>
        /// Used only when the splash flag is set. The base class calls OnCreateSplashScreen and
        /// OnCreateMainForm.
        /// </summary>
        public sealed class SplashApplication : WindowsFormsApplicationBase
        {
            protected override void OnCreateSplashScreen()
            {
                // A new ConfigurationRecord is attached first, and then two settings are applied
                // to the value InstanceHolder053 returns for this application.
                SharedHolder118.Invoke(this, new ConfigurationRecord());
                SplashOptions.InvokeMember(InstanceHolder053.Invoke(this), Constants.GetResourceId(88976) != 0);
                SelfHolder82.InvokeMember(InstanceHolder053.Invoke(this), SplashInfo.Invoke());
            }

            protected override void OnCreateMainForm()
            {
                // On this path Main has already called LogStarter when LoggingEnabled is true, so
                // the call is made again here.
                if (Program.LoggingEnabled)
                {
                    LogStarter.Invoke();
                }
                MainFormSetter.Invoke(this, new MainForm());
            }
        }
    }
}
