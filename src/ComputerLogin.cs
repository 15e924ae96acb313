/*
 * Stores one named user login for a computer, linked through ComputerId; a new instance gets a
 * fresh Id and empty name, user name and password.
 */
using System.ComponentModel;

namespace BranchTest
{
    public class ComputerLogin : IEntity
    {
        public ComputerLogin()
        {
            Id = NewId.Create();
            UserName = Password = Name = string.Empty;
        }

        [Browsable(false)]
        public string Id { get; set; }

        /// <summary>
        /// Id of the owning Computer; left null by the constructor.
        /// </summary>
        [Browsable(false)]
        public string ComputerId { get; set; }

        public string Name { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
