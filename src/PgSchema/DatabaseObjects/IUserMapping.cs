/*
 * Declares a user mapping: its OID, the user and foreign server it joins (by name), and its
 * options as strings.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IUserMapping : INameable
    {
        uint Oid { get; set; }
        string UserName { get; set; }
        string ServerName { get; set; }
        List<string> Options { get; set; }
    }
}
