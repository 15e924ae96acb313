/*
 * Flattens a branch and an optional computer into one grid row, exposing branch fields plus the
 * computer's fields, which read as empty strings when no computer is attached. RemoteIdsText and
 * MatchesRemoteId go through RemoteIds so remote-support IDs can be found regardless of spacing or
 * punctuation.
 */
using System.ComponentModel;
using System.Linq;

namespace BranchTest
{
    public class ComputerRow
    {
        public ComputerRow(Branch branch, Computer computer)
        {
            BranchItem = branch;
            ComputerItem = computer;
        }

        /// <summary>
        /// Hidden from property browsing so a grid shows only the flat text columns, not the
        /// underlying objects.
        /// </summary>
        [Browsable(false)]
        public Branch BranchItem { get; private set; }

        [Browsable(false)]
        public Computer ComputerItem { get; private set; }

        [Browsable(false)]
        public bool HasComputer => ComputerItem != null;

        /// <summary>
        /// Repeats the blank-group fallback, so a branch whose Group was cleared still appears
        /// under the default group.
        /// </summary>
        public string Group => string.IsNullOrWhiteSpace(BranchItem.Group) ? BranchTest.Branch.DefaultGroup : BranchItem.Group;

        public string Branch => BranchItem.Name;

        public string BranchTel => BranchItem.TelNo;

        public string BranchAddress => BranchItem.Address;

        public string Contacts => BranchItem.ContactsText;

        public string Computer => ComputerItem != null ? ComputerItem.Name : string.Empty;

        public string Ip => ComputerItem != null ? ComputerItem.Ip : string.Empty;

        public string TeamViewerId => ComputerItem != null ? ComputerItem.TeamViewerId : string.Empty;

        public string TeamViewerPassword => ComputerItem != null ? ComputerItem.TeamViewerPassword : string.Empty;

        public string AnyDeskId => ComputerItem != null ? ComputerItem.AnyDeskId : string.Empty;

        public string AnyDeskPassword => ComputerItem != null ? ComputerItem.AnyDeskPassword : string.Empty;

        public string RemoteIdsText
        {
            get
            {
                if (ComputerItem == null)
                    return string.Empty;
                // Each ID appears both spaced and digits-only, e.g. "123 456 789 123456789", so a
                // text filter finds either form; empty entries are dropped by the join.
                string[] candidates =
                {
                    RemoteIds.Pretty(ComputerItem.TeamViewerId), RemoteIds.Normalize(ComputerItem.TeamViewerId),
                    RemoteIds.Pretty(ComputerItem.AnyDeskId), RemoteIds.Normalize(ComputerItem.AnyDeskId)
                };
                return string.Join(" ", candidates.Where(s => s.Length > 0));
            }
        }

        public bool MatchesRemoteId(string id)
        {
            // Both sides are normalized, so "123-456-789" matches a stored "123 456 789"; a blank
            // query or a row without a computer never matches.
            string wanted = RemoteIds.Normalize(id);
            if (wanted.Length == 0 || ComputerItem == null)
                return false;
            return RemoteIds.Normalize(ComputerItem.TeamViewerId) == wanted
                   || RemoteIds.Normalize(ComputerItem.AnyDeskId) == wanted;
        }
    }
}
