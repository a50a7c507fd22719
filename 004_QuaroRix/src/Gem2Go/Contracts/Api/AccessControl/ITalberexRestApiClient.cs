/*
 * Client contract for an access-control REST service: Authenticate takes an RFID, QR or card
 * identifier plus device details and returns auth data, and the other calls take an auth token
 * string to read validity, customer, card, products, capacity and paged transactions. Each call
 * except ValidateUser returns a tuple with a success payload and a failure payload. Authentication
 * failures use their own AuthErrorResponse type, while every other call reports failures as
 * ApiErrorResponse.
 */
using Gem2Go.Contracts.Models.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl._Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Auth;
using Gem2Go.Contracts.Models.Api.AccessControl.Card;
using Gem2Go.Contracts.Models.Api.AccessControl.Capacity;
using Gem2Go.Contracts.Models.Api.AccessControl.Customer;
using Gem2Go.Contracts.Models.Api.AccessControl.Products;
using Gem2Go.Contracts.Models.Api.AccessControl.Transactions;
using System.Threading.Tasks; 
using QuaroRix.Data;

namespace Gem2Go.Contracts.Api.AccessControl;

public interface ITalberexRestApiClient
{
    /// <summary>
    /// Only Authenticate and CheckValid accept a cancellation token; isQrCode and isPCard both
    /// default to false when omitted.
    /// </summary>
    Task<(ApiResponse<AuthData> Success, AuthErrorResponse Fail)> Authenticate(
       long? clientId,
       string rfId,
       string deviceId,
       string deviceName,
       bool isQrCode = false,
       bool isPCard = false,
       System.Threading.CancellationToken cancellationToken = default);

    Task<(ApiResponse<ValidData> Success, ApiErrorResponse Fail)> CheckValid(string authToken, string deviceId,
        System.Threading.CancellationToken cancellationToken = default);

    Task<(ApiResponse<CustomerData> Success, ApiErrorResponse Fail)> GetCustomerData(string authToken);

    Task<(ApiResponse<CardData> Success, ApiErrorResponse Fail)> GetCardData(string authToken);

    Task<(ApiResponse<ProductsData> Success, ApiErrorResponse Fail)> GetProductsData(string authToken);

    Task<(ApiResponse<CapacityData> Success, ApiErrorResponse Fail)> GetCapacityData(string authToken);

    /// <summary>
    /// The success type here is TransactionResponse rather than an ApiResponse wrapper, and page
    /// selects one page within the dateFrom to dateTo range.
    /// </summary>
    Task<(TransactionResponse Success, ApiErrorResponse Fail)> GetTransactionsData(string authToken, string rfId,
        System.DateTimeOffset dateFrom, System.DateTimeOffset dateTo, int page);

    /// <summary>
    /// Takes one credentials object and returns a single result instead of a success and fail
    /// tuple.
    /// </summary>
    Task<ValidateUserResult> ValidateUser(TalberexAuthCredentials authCredentials);
}
