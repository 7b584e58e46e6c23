/*
 * Builds a plain-text firewall report for three profile types and shows it in OutputBox with
 * keyword highlighting. LoadFirewallStatus passes one StringBuilder to AppendFirewallProfile once
 * per profile, so the sections appear in call order. Each call reads a fresh FirewallPolicy
 * initialized for its profile. Around this work the method sets pageSizeBox, loadButton and the
 * status texts, and it swaps AppSettings.CurrentLabel to BaseTitle, restoring the saved value at
 * the end.
 */
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security;
using System.ComponentModel;
using System.Management;
using System.Text;
namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private void LoadFirewallStatus()
        {
            // timingId is taken before the timer restarts and is passed to BuildTimingMessage at
            // the end, so the reported time covers the whole load.
            int timingId = Constants.GetResourceId(19808);
            ExecutionTimer.RestartTimer();
            // pageSizeBox and loadButton get resource-derived flags here and again after the
            // output is written, so these two pairs of calls bracket the work.
            SelfHolder08.Invoke(pageSizeBox, Constants.GetResourceId(19812) != 0);
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(19816) != 0);
            StatusTextSetter.Invoke(statusLabel3, "");
            SetStatusText(ResourceStrings.GetKey(43195), ColorFactory.Call());
            // The saved label is written back only after the status text is set, so any code that
            // reads CurrentLabel while the report is built sees BaseTitle.
            string previousLabel = AppSettings.CurrentLabel;
            AppSettings.CurrentLabel = AppSettings.BaseTitle;
            // This builder collects every section; nothing reaches OutputBox until all three
            // profiles are appended.
            System.Text.StringBuilder report = ExplorerSlot121.Call();
            StringBuilderAppender.Invoke(report, AppSettings.FormatLogLine(ResourceStrings.GetKey(43292)));
            // Each call builds its own FirewallPolicy, so the three sections do not share policy
            // state.
            AppendFirewallProfile((MainForm.FirewallPolicy.ProfileTypes)Constants.GetResourceId(19820), report);
            AppendFirewallProfile((MainForm.FirewallPolicy.ProfileTypes)Constants.GetResourceId(19824), report);
            AppendFirewallProfile((MainForm.FirewallPolicy.ProfileTypes)Constants.GetResourceId(19828), report);
            ControlEnabler.Invoke(CopyButton2, Constants.GetResourceId(19832) != 0);
            ControlEnabler.Invoke(CopyButton, Constants.GetResourceId(19836) != 0);
            SelfHolder88.Invoke(OutputBox, HighlightColor);
            Holder1132.Invoke(OutputBox, SelfHolder392.Call());
            // The text is set before the HighlightMatches calls because each of them works on
            // OutputBox with a key, a color and two flags.
            ControlTextSetter.Invoke(
                OutputBox,
                BlockPool.Invoke(report)
            );
            LicenseManager.HighlightMatches(
                OutputBox,
                ResourceStrings.GetKey(43333),
                ExplorerSlot106.Call(),
                Constants.GetResourceId(19840) != 0,
                Constants.GetResourceId(19844) != 0);
            LicenseManager.HighlightMatches(
                OutputBox,
                ResourceStrings.GetKey(43376),
                HeadingColor,
                Constants.GetResourceId(19848) != 0,
                Constants.GetResourceId(19852) != 0);
            LicenseManager.HighlightMatches(
                OutputBox,
                ResourceStrings.GetKey(43467),
                FocusColor,
                Constants.GetResourceId(19856) != 0,
                Constants.GetResourceId(19860) != 0);
            ComponentHolder084.Invoke(OutputBox);
            // The timing message is built only after the report is shown and highlighted.
            StatusTextSetter.Invoke(statusLabel3, ExecutionTimer.BuildTimingMessage(timingId));
            SelfHolder08.Invoke(pageSizeBox, Constants.GetResourceId(19864) != 0);
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(19868) != 0);
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            AppSettings.CurrentLabel = previousLabel;
        }

        /// <summary>
        /// Appends one section for the given profile: a label framed by two copies of a separator,
        /// then one line for each policy value, each formed by ExplorerSlot114 from a resource key
        /// and that value.
        /// </summary>
        private void AppendFirewallProfile(MainForm.FirewallPolicy.ProfileTypes profileType, StringBuilder output)
        {
            MainForm.FirewallPolicy policy = new MainForm.FirewallPolicy();
            // The policy is initialized with profileType before any of its properties are read.
            policy.InitializePolicy(profileType);
            string profileLabel = (policy.GetActiveProfileLabel());
            // One CharString count comes from StaticHolder043 applied to the profile label, so the
            // separator varies with that label. It is built once and written both above and below
            // the label line.
            string separator = ExplorerSlot15.Call(
                ResourceStrings.GetKey(43560),
                CharString.Call((char)Constants.GetResourceId(19872), Constants.GetResourceId(19876)),
                CharString.Call((char)Constants.GetResourceId(19880), StaticHolder043.Invoke(profileLabel))
            );
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(separator, NewLineProvider.Call()));
            // GetActiveProfileLabel is called again here rather than reusing profileLabel.
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(43579), policy.GetActiveProfileLabel()), NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(separator, NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(43668), policy.FirewallEnabled), NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(43757), policy.InboundActionLabel), NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(43846), policy.NotificationsDisabled), NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(43935), policy.OutboundActionLabel), NewLineProvider.Call()));
            string[] serviceNames = policy.ExcludedInterfaces;
            string services = "";

            // If ExcludedInterfaces is null, services stays empty, yet the line after the loop is
            // still written with that empty value.
            if (serviceNames != null)
            {
                foreach (string service in serviceNames)
                {
                    // Each name is formatted with its own key and joined onto services through
                    // Aligner with an empty middle argument.
                    services = Aligner.Call(
                        services,
                        "",
                        ExplorerSlot114.Call(ResourceStrings.GetKey(44024), service)
                    );
                }
            }
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(44035), services), NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(44124), policy.GetModifyStateLabel()), NewLineProvider.Call()));
            StringBuilderAppender.Invoke(output, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(44213), policy.AllInboundTrafficBlocked), NewLineProvider.Call()));
            NetFwTypeLib.INetFwRules rules = policy.Rules;
            StringBuilderAppender.Invoke(
                output,
                StaticHolder123.Call(
                    ExplorerSlot114.Call(ResourceStrings.GetKey(44302), RuleCounter.Invoke(rules)),
                    NewLineProvider.Call()
                )
            );
            // This final entry goes through Aligner with two NewLineProvider values instead of
            // through StaticHolder123 with one.
            StringBuilderAppender.Invoke(
                output,
                Aligner.Call(
                    ExplorerSlot114.Call(ResourceStrings.GetKey(44391), policy.UnicastResponsesDisabled),
                    NewLineProvider.Call(),
                    NewLineProvider.Call()
                )
            );
            return;
        }
    }
}
