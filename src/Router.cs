/*
 * Records one router at a branch, linked by BranchId, with its IP and login credentials; the
 * constructor assigns a new Id and empty strings to the text fields.
 */
using System.ComponentModel;

namespace BranchTest
{
    public class Router : IEntity
    {
        public Router()
        {
            Id = NewId.Create();
            UserName = Password = string.Empty;
            Ip = Name = string.Empty;
        }

        [Browsable(false)]
        public string Id { get; set; }

        /// <summary>
        /// Left null by the constructor until the owning branch's Id is set.
        /// </summary>
        [Browsable(false)]
        public string BranchId { get; set; }

        public string Name { get; set; }

        public string Ip { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
