/*
 * Wraps a LoginData username and password under a data member serialized as data.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Sql;

public class loginData
{
    [DataMember(Name = "data")]
    public LoginData data;
}

public class LoginData
{
    public string Username { get; set; }
    public string Password { get; set; }
}
