/*
 * Makes an identifier from the Base64 text of a new GUID's 16 bytes, always 24 characters.
 */
using System;

namespace BranchTest
{
    public static class NewId
    {
        public static string Create()
        {
            return Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        }
    }
}
