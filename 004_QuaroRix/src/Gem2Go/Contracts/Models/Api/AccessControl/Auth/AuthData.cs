/*
 * Holds an access token and its type; ExpiresIn is a DateTime point in time, not a duration.
 */
using System;

namespace Gem2Go.Contracts.Models.Api.AccessControl.Auth;

public sealed class AuthData
{
    public string AccessToken { get; set; }
    public string TokenType { get; set; }
    public DateTime ExpiresIn { get; set; }
}
