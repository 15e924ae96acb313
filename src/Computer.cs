/*
 * Describes one computer at a branch, linked by BranchId, with its IP, two remote-support IDs with
 * passwords, and notes; the constructor assigns a new Id and empty strings so readers need no null
 * checks.
 */
using System.ComponentModel;

namespace BranchTest
{
    public class Computer : IEntity
    {
        public Computer()
        {
            Id = NewId.Create();
            TeamViewerPassword = Notes = AnyDeskPassword =
                TeamViewerId = Ip = Name = AnyDeskId = string.Empty;
        }

        [Browsable(false)]
        public string Id { get; set; }

        /// <summary>
        /// Id of the owning Branch; the constructor leaves it null until it is assigned.
        /// </summary>
        [Browsable(false)]
        public string BranchId { get; set; }

        public string Name { get; set; }

        public string Ip { get; set; }

        public string TeamViewerId { get; set; }

        public string TeamViewerPassword { get; set; }

        public string AnyDeskId { get; set; }

        public string AnyDeskPassword { get; set; }

        public string Notes { get; set; }
    }
}
