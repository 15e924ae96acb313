/*
 * Holds the login details of one messaging account tied to a branch through BranchId; the
 * constructor gives it a fresh Id, a default display name and empty credential strings.
 */
using System.ComponentModel;

namespace BranchTest
{
    public class ClickatellAccount : IEntity
    {
        public ClickatellAccount()
        {
            Id = NewId.Create();
            Name = "Clickatell";
            UserName = Password = ClientId = ApiId = string.Empty;
        }

        [Browsable(false)]
        public string Id { get; set; }

        [Browsable(false)]
        public string BranchId { get; set; }

        public string Name { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string ClientId { get; set; }

        public string ApiId { get; set; }
    }
}
