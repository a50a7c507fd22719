/*
 * Holds page counts and page links for a paged result; every field is nullable, so absent values
 * stay null rather than zero.
 */
using System;

namespace Gem2Go.Contracts.Models.Api.AccessControl.Transactions;

public sealed class Pagination
{
    public int? Total { get; set; }

    public int? PerPage { get; set; }

    public int? CurrentPage { get; set; }

    public int? LastPage { get; set; }

    public Uri FirstPageUrl { get; set; }

    public Uri PrevPageUrl { get; set; }

    public Uri NextPageUrl { get; set; }

    public Uri LastPageUrl { get; set; }

    public int? From { get; set; }

    public int? To { get; set; }
}
