/*
 * Holds a transaction list response: code, error, message, an array of TransactionsData and its
 * Pagination.
 */
using Newtonsoft.Json;

namespace Gem2Go.Contracts.Models.Api.AccessControl.Transactions;

public class TransactionResponse
{
    public long Code { get; set; }

    public _Base.Error Error { get; set; }

    public string Message { get; set; }

    public TransactionsData[] Data { get; set; }

    public Pagination Pagination { get; set; }
}
