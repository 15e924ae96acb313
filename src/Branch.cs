/*
 * Models a branch record with a group, contact details and a TCP endpoint, and probes that
 * endpoint to set a connection status. The constructor fills every string field with empty strings
 * and the group with the default, so ContactsText and other readers see no nulls on a new
 * instance. TestConnection runs synchronously and can block for up to five seconds, writing Status
 * before returning it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;

namespace BranchTest
{
    /// <summary>
    /// Result of the last probe; Untested is the enum's zero value, and the constructor never sets
    /// Status, so a new Branch starts as Untested.
    /// </summary>
    public enum ConnectionStatus
    {
        Untested,
        Testing,
        Online,
        Offline
    }

    public class Branch : IEntity
    {
        /// <summary>
        /// Stands in for a blank Group; ComputerRow falls back to the same value.
        /// </summary>
        public const string DefaultGroup = "Other";

        public Branch()
        {
            Id = NewId.Create();
            Address = Notes = TelNo = Name = ContactName3 = ContactName4 =
                ContactName2 = ContactName1 = ContactNo3 = ContactNo4 =
                ContactNo2 = ContactNo1 = string.Empty;
            Group = DefaultGroup;
        }

        [Browsable(false)]
        public string Id { get; set; }

        public string Group { get; set; }

        public string Name { get; set; }

        public string TelNo { get; set; }

        public string Address { get; set; }

        public int Port { get; set; }

        public string ContactName1 { get; set; }
        public string ContactNo1 { get; set; }
        public string ContactName2 { get; set; }
        public string ContactNo2 { get; set; }
        public string ContactName3 { get; set; }
        public string ContactNo3 { get; set; }
        public string ContactName4 { get; set; }
        public string ContactNo4 { get; set; }

        public string Notes { get; set; }

        [Browsable(false)]
        public ConnectionStatus Status { get; set; }

        /// <summary>
        /// Joins the four name/number pairs with "; " and drops pairs where both parts are empty,
        /// e.g. ("Ann","123") and ("","456") give "Ann 123; 456".
        /// </summary>
        public string ContactsText =>
            string.Join("; ", new[]
            {
                Contact(ContactName1, ContactNo1), Contact(ContactName2, ContactNo2),
                Contact(ContactName3, ContactNo3), Contact(ContactName4, ContactNo4)
            }.Where(p => p.Length > 0));

        /// <summary>
        /// Trims both parts, treating null as empty, and returns whichever is present, or both
        /// joined by one space.
        /// </summary>
        private static string Contact(string name, string no)
        {
            name = (name ?? string.Empty).Trim();
            no = (no ?? string.Empty).Trim();
            if (name.Length == 0) return no;
            if (no.Length == 0) return name;
            return name + " " + no;
        }

        public ConnectionStatus TestConnection()
        {
            // A blank address or a non-positive port marks the branch offline without touching the
            // network.
            if (string.IsNullOrWhiteSpace(Address) || Port <= 0)
            {
                Status = ConnectionStatus.Offline;
                return Status;
            }
            Status = ConnectionStatus.Testing;
            try
            {
                // IPv4 stream socket; BeginConnect receives the trimmed Address as a host string,
                // so a name or a dotted address both work.
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    var result = socket.BeginConnect(Address.Trim(), Port, null, null);
                    // Waits at most 5000 ms; a connect that finishes late or fails leaves
                    // Connected false and counts as offline.
                    bool reachable = result.AsyncWaitHandle.WaitOne(5000, true) && socket.Connected;
                    if (reachable)
                    {
                        // EndConnect completes the asynchronous call before the socket is shut
                        // down and disposed.
                        socket.EndConnect(result);
                        Status = ConnectionStatus.Online;
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    else
                        Status = ConnectionStatus.Offline;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a name resolution or socket error, is reported as offline
                // instead of propagating.
                Status = ConnectionStatus.Offline;
            }
            return Status;
        }
    }
}
