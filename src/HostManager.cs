/*
 * Tracks which groups of hosts-file entries are switched on and shows that state on a tray icon.
 * Each entry carries a trailing tag of the form "# [project/group]". CreateMap reads the lines in
 * hostFileData and counts, for each project and group, how many tagged lines are uncommented and
 * how many are commented. SetNotifyIconToolTip turns those counts into the icon's tooltip and sets
 * IsDecorated. A click on a group's menu item rewrites that project's lines so that only the
 * clicked group stays uncommented, then rebuilds the map and the tooltip in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace ZenneLin
{
    public class HostManager
    {
        static readonly int MaxTooltipLength = 63; // 64 - 1 due to string termination

        static readonly string HostsCommentMarker = "#";
        //-----------------------------------------------------------------------------------------
        static readonly string FilteringPattern = HostsCommentMarker + "\\s*\\[([^/]+)/([^]]+)\\]";
        static readonly Regex FilteringRegex = new Regex(FilteringPattern);

        static readonly int ProjectSubGroupIndex = 1;
        static readonly int ServerGroupSubGroupIndex = 2;
        //-----------------------------------------------------------------------------------------
        static readonly string ServerPattern = "(" + HostsCommentMarker + "?)" +        // 1 - Commented line?
                                               @"\s*((?:\d+\.){3}\d+)" +                // 2 - IP Address
                                               @"\s+(\S+)\s+" +                         // 3 - DNS Name
                                               HostsCommentMarker + "\\s*" +
                                               "\\[([^/]+)/([^]]+)\\]";                 // 4 - Project, 5 - ServerGroup
        static readonly Regex ServerRegex = new Regex(ServerPattern);
        //-----------------------------------------------------------------------------------------
        public static readonly string EnabledLabel = "enabled";
        public static readonly string DisabledLabel = "disabled";

        public static readonly int EnabledColumnNumber = 4;

        /// <summary>
        /// Holds the hosts file, one entry per line. It must be set before CreateMap,
        /// SetNotifyIconToolTip or a menu click runs, because all three read it directly. The click
        /// handler replaces its entries in place.
        /// </summary>
        List<string> hostFileData;

        readonly NotifyIcon notifyIcon;

        /// <summary>
        /// Maps each project name to its server groups. Each value is a deferred query that builds
        /// new ServerGroup objects on every enumeration. It runs over the lines grouped when
        /// CreateMap last ran, so the counts stay those of that moment.
        /// </summary>
        private Dictionary<string, IEnumerable<ServerGroup>> projectDict = new Dictionary<string, IEnumerable<ServerGroup>>();

        static readonly int BalloonTimeout = 3000; // ms (3s)

        public HostManager(NotifyIcon notifyIcon)
        {
            this.notifyIcon = notifyIcon;
        }

        /// <summary>
        /// Set only by SetNotifyIconToolTip. It is true when at least one project had a group whose
        /// tagged lines were all enabled.
        /// </summary>
        public bool IsDecorated
        {
            get;
            private set;
        }

        public void BuildContextMenu(ContextMenuStrip contextMenuStrip)
        {
            contextMenuStrip.Items.Clear();
        }

        private ToolStripMenuItem BuildSubMenu(string project)
        {
            ToolStripMenuItem projectSubMenu = new ToolStripMenuItem(project);
            return projectSubMenu;
        }


        public void BuildServerAssociations()
        {
        }


        // Creates a 2-level dictionary from parsing the hosts file.
        // Level-1 = Project, Level-2 = ServerGroup
        private void CreateMap()
        {
            projectDict = hostFileData
                .Select(line => new { line = line, m = FilteringRegex.Match(line) })
                .Where(item => item.m.Success)
                .Select(item => new { line = item.line, m = item.m,
                                      project = item.m.Groups[ProjectSubGroupIndex].ToString().Trim(),
                                      serverGroup = item.m.Groups[ServerGroupSubGroupIndex].ToString().Trim() })
                .GroupBy(item => new { item.project, item.serverGroup }, item => item.line)

                .GroupBy(projAndServer => projAndServer.Key.project, projAndServer => projAndServer)

                .ToDictionary(project => project.Key,
                              project => project.Select(item => new ServerGroup { Name = item.Key.serverGroup,
                                                                                   EnabledCount = item.Where(line => !IsCommented(line)).Count(),
                                                                                   DisabledCount = item.Where(line => IsCommented(line)).Count() }));
        }
        //-----------------------------------------------------------------------------------------
        // Summarizes the state of the dictionary in the tooltip
        private void SetNotifyIconToolTip()
        {
            // A group counts as active only when all of its tagged lines are uncommented. A
            // project is listed only if it has such a group, for example "Shop: Test, Dev", with
            // one project per line.
            var decorations =  projectDict.Keys
                                          .Select(project => new { project, activeServerGroups = String.Join(", ",
                                                                   projectDict[project]
                                                                        .Where(serverGroup => serverGroup.EnabledCount > 0 && serverGroup.DisabledCount == 0)
                                                                        .Select(serverGroup => serverGroup.Name)) })
                                          .Where(item => item.activeServerGroups.Length > 0)
                                          .Select(item => item.project + ": " + item.activeServerGroups);
            string decorationText = String.Join("\n", decorations);
            IsDecorated = decorationText.Length > 0;

            // This sum counts only tagged, uncommented lines, while the total counts every line in
            // hostFileData, including untagged ones. The tooltip then reads, for example, "Shop:
            // Test\n2 of 40 lines".
            int activeLines = projectDict.Keys.SelectMany(p => projectDict[p])
                                              .Sum(serverGroup => serverGroup.EnabledCount);

            string tootTipText = String.Format("{0}\n{1} of {2} lines",
                                               IsDecorated ? decorationText : "No Active Servers!",
                                               activeLines, hostFileData.Count);
            // Any text of 63 characters or more is cut to its first 60 characters followed by
            // "...", which gives exactly 63.
            notifyIcon.Text = (tootTipText.Length >= MaxTooltipLength) ? tootTipText.Substring(0, MaxTooltipLength - 3) + "..."
                                                                       : tootTipText;
        }
        //-----------------------------------------------------------------------------------------
        private static bool IsCommented(string line)
        {
            // A line counts as commented only when its first non-whitespace character is the
            // marker. The marker inside the tag does not count.
            return Regex.IsMatch(line, @"^\s*" + HostManager.HostsCommentMarker);
        }
        //-----------------------------------------------------------------------------------------
        private static string Comment(string line)
        {
            // Already commented lines are left alone, so a second call adds no extra marker.
            return IsCommented(line) ? line : HostManager.HostsCommentMarker + " " + line;
        }
        //-----------------------------------------------------------------------------------------
        private static string Uncomment(string line)
        {
            return IsCommented(line) ? Regex.Replace(line, "^(\\s*)" + HostManager.HostsCommentMarker + " ?", "$1") : line;
        }
        //-----------------------------------------------------------------------------------------
        public bool IsEnabled(string cellValue)
        {
            return EnabledLabel.Equals(cellValue);
        }

        public void GenerateHostsDetails(DataGridView dgv)
        {
        }

        void openHostsFileItem_Click(object sender, EventArgs e)
        {
        }

        void openHostsFolderItem_Click(object sender, EventArgs e)
        {
        }

        void serverGroupItem_Click(object sender, EventArgs e)
        {
            // The clicked item's own text is the group name and its parent item's text is the
            // project name. Both must equal the trimmed names from the tags, since the comparison
            // below is exact.
            ToolStripMenuItem serverGroupItem = (ToolStripMenuItem)sender;
            string serverGroup = serverGroupItem.Text;
            string project = serverGroupItem.OwnerItem.Text;

            // Modify server groups for selected project
            for (int row = 0; row < hostFileData.Count; ++row)
            {
                string line = hostFileData[row];
                Match m = FilteringRegex.Match(line);
                if (m.Success)
                {
                    string matchProject = m.Groups[ProjectSubGroupIndex].ToString().Trim();
                    string matchServerGroup = m.Groups[ServerGroupSubGroupIndex].ToString().Trim();
                    if (matchProject.Equals(project))
                    {
                        // Lines of the clicked group are uncommented and every other group of the
                        // same project is commented, which leaves only the clicked group enabled.
                        // Other projects and untagged lines are not touched.
                        hostFileData[row] = matchServerGroup.Equals(serverGroup) ? Uncomment(line) : Comment(line);
                    }
                }
            }


            //-----------------------------------------------------------------
            CreateMap();
            // This call runs after CreateMap because it summarises projectDict. In the reverse
            // order the tooltip would show the counts from before the click.
            SetNotifyIconToolTip();
            notifyIcon.ShowBalloonTip(BalloonTimeout, "Hosts Switched!", String.Format("{0} => {1}", project, serverGroup), ToolTipIcon.Info);
        }

        /// <summary>
        /// The handler is attached only when one is given. The tooltip text depends on the counts:
        /// (3, 1) gives "3 enabled, 1 disabled", (2, 0) gives "2 enabled", (0, 2) gives "2
        /// disabled", and (0, 0) leaves it empty.
        /// </summary>
        private ToolStripMenuItem ToolStripMenuItemWithHandler(string displayText, int enabledCount, int disabledCount, EventHandler eventHandler)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(displayText);
            if (eventHandler != null)
            {
                item.Click += eventHandler;
            }

            item.ToolTipText = (enabledCount > 0 && disabledCount > 0) ? String.Format("{0} enabled, {1} disabled", enabledCount, disabledCount) :
                               (enabledCount > 0) ? String.Format("{0} enabled", enabledCount) :
                               (disabledCount > 0) ? String.Format("{0} disabled", disabledCount)
                               : "";
            return item;
        }

        public ToolStripMenuItem ToolStripMenuItemWithHandler(string displayText, EventHandler eventHandler)
        {
            return ToolStripMenuItemWithHandler(displayText, 0, 0, eventHandler);
        }
        //-----------------------------------------------------------------------------------------
        //-----------------------------------------------------------------------------------------
        private class ServerGroup
        {
            /// <summary>
            /// Holds one group's trimmed name and the number of its uncommented and commented lines
            /// within one project.
            /// </summary>
            public string Name { get; set; }

            public int EnabledCount { get; set; }

            public int DisabledCount { get; set; }
        }
        //-----------------------------------------------------------------------------------------
        //-----------------------------------------------------------------------------------------
        private class Server
        {
            public string IpAddress { get; set; }

            public string HostName { get; set; }

            public string ProjectName { get; set; }

            public string ServerGroupName { get; set; }

            public string Status { get; set; }
        }
    }
}
