/*
 * Calls an access-control REST server over HTTP, turns its responses into typed results, and keeps
 * the credentials in SqlDatabase settings. Each endpoint method builds a URI with buildUri from
 * BaseUrl and query pairs, and sends it through one shared static HttpClient, putting the token in
 * the X-DevStorm-Token header where needed. It then stores the status and body in a
 * TalberexHttpResponse for DeserializeResponse, which rethrows any captured exception.
 * ValidateUser checks a stored token with CheckValid and falls back to Authenticate; the
 * parameterless overload loads credentials from settings, runs that check and saves the refreshed
 * token and expiry.
 */
using Gem2Go.Contracts.Models.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl._Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Auth;
using Gem2Go.Contracts.Models.Api.AccessControl.Card;
using Gem2Go.Contracts.Models.Api.AccessControl.Capacity;
using Gem2Go.Contracts.Models.Api.AccessControl.Customer;
using Gem2Go.Contracts.Models.Api.AccessControl.Products;
using Gem2Go.Contracts.Models.Api.AccessControl.Transactions;
using static QuaroRix.Sql.userSetting;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Net.Http.Headers;
using System.Text;

namespace QuaroRix.Data;

#pragma warning disable CS8601 // Possible null reference assignment.
#pragma warning disable CS8603 // Possible null reference return.

/// <summary>
/// Instances differ only in their JSON settings; the HTTP handler and client are static.
/// </summary>
public class TalberexAccessApi : Gem2Go.Contracts.Api.AccessControl.ITalberexRestApiClient
{
    /// <summary>Address of the access-control server, without a trailing "/"; read from TALBEREX_SERVER_URL.</summary>
    public static string BaseUrl = Environment.GetEnvironmentVariable("TALBEREX_SERVER_URL");

    private readonly JsonSerializerSettings _settings;
    /// <summary>
    /// Handler and client are static and shared by every TalberexAccessApi instance, so connections
    /// are reused and not opened per request.
    /// </summary>
    private static HttpClientHandler _httpClientHandler;
    private static HttpClient _httpClient;

    // headers and parameters
    public const string XDevstormToken = "X-DevStorm-Token";
    private const string RfidCardId = "rfid_card_id";
    private const string IsQrcode = "is_qrcode";
    private const string ClientId = "client_id";
    private const string DeviceId = "device_id";
    private const string DeviceName = "device_name";
    private const string Page = "page";
    private const string DateTo = "date_until";
    private const string DateFrom = "date_from";

    public static string MobileQrCode = "-Mobile";
    public static string PCardCode = "-PCard";


    /// <summary>
    /// Helper to construct the client handler
    /// </summary>
    /// <returns>HttpClientHandler</returns>
    private static HttpClientHandler ClientHandler()
    {
        // Created on first use and then kept for the life of the process.
        if (_httpClientHandler == null)
        {
            _httpClientHandler = new HttpClientHandler();
        }

        return _httpClientHandler;
    }

    /// <summary>
    /// Helper to construct and customize the client
    /// </summary>
    protected static HttpClient httpClient
    {
        get
        {
            if (_httpClient == null)
            {
                _httpClient = new HttpClient(ClientHandler())
                {
                    Timeout = new TimeSpan(0, 0, 15) //Make sure to set appropriate timeout for this call!
                };
            }

            return _httpClient;
        }
    }

    public TalberexAccessApi()
    {
        // Snake-case mapping lets a JSON field such as access_token fill a property such as
        // AccessToken; OverrideSpecifiedNames false leaves explicitly given property names
        // unchanged.
        var contractResolver = new DefaultContractResolver
        {
            NamingStrategy = new SnakeCaseNamingStrategy { OverrideSpecifiedNames = false }
        };

        _settings = new JsonSerializerSettings
        {
            ContractResolver = contractResolver
        };
    }

    public async Task<(ApiResponse<AuthData>, AuthErrorResponse)> Authenticate(
        long? clientId,
        string rfId,
        string deviceId,
        string deviceName,
        bool isQrCode = false,
        bool isPCard = false,
        CancellationToken cancellationToken = default)
    {
        if (deviceId == null)
        {
            throw new ArgumentNullException(nameof(deviceId));
        }

        if (deviceName == null)
        {
            throw new ArgumentNullException(nameof(deviceName));
        }

       // bool.ToString gives "True" or "False", so the lowered flag is "true" or "false". For a
       // PCard the flag sent is always "true".
       string qrCode = isPCard
            ? isPCard.ToString().ToLower()
            : isQrCode.ToString().ToLowerInvariant();

        var queryParams = new List<KeyValuePair<string, string>>();

        // Without a client id, or for a PCard, only the card id is sent, with MobileQrCode
        // appended: rfId "123" becomes rfid_card_id=123-Mobile. The single | evaluates both sides
        // but gives the same result as ||.
        if (!clientId.HasValue | isPCard)
        {
            queryParams.Add(new KeyValuePair<string, string>(RfidCardId, rfId + TalberexAccessApi.MobileQrCode));
        }
        else
        {
            // With a client id, both client_id and the card id without a suffix are sent.
            queryParams.Add(new KeyValuePair<string, string>(ClientId, clientId.ToString()));
            queryParams.Add(new KeyValuePair<string, string>(RfidCardId, rfId.ToString()));
        }

        queryParams.Add(new KeyValuePair<string, string>(DeviceId, deviceId));
        queryParams.Add(new KeyValuePair<string, string>(DeviceName, deviceName));
        queryParams.Add(new KeyValuePair<string, string>(IsQrcode, qrCode));

        var uri = buildUri("api/mobile/authenticate", queryParams);
        HttpResponseMessage response = null;
        TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

        try
        {
            // The request message is disposed right after sending; the response is kept and read
            // below.
            using (var hrm = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                response = await httpClient.SendAsync(  hrm);
            }

            if (response == null)
            {
                // Exceptions here and from SendAsync are stored in ErrorException rather than
                // propagated, and DeserializeResponse rethrows them.
                throw new Exception("response is null or not success");
            }

            // A non-success status is not thrown, so the server's error body reaches
            // DeserializeResponse and is parsed as AuthErrorResponse.
            talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
            talberexResponse.Response = await response.Content.ReadAsStringAsync();
        }
        catch (Exception ex)
        {
            talberexResponse.ErrorException = ex;
        }

        return DeserializeResponse<AuthData, AuthErrorResponse>(talberexResponse);
    }

    /// <summary>
    /// Only one tuple element is filled: (null, error) for a non-success status and (result,
    /// default) for success. A captured exception is rethrown, so network and timeout failures
    /// reach the caller as exceptions.
    /// </summary>
    private (ApiResponse<TData>, TErrorResponse) DeserializeResponse<TData, TErrorResponse>(
        TalberexHttpResponse response) where TData : class, new() where TErrorResponse : class, new()
    {
        if (response.ErrorException != null)
        {
            throw response.ErrorException;
        }

        if (!response.IsSuccessStatusCode)
        {
            var error = JsonConvert.DeserializeObject<TErrorResponse>(response.Response, _settings);
           
            return (null, error);
        }

        var result = JsonConvert.DeserializeObject<ApiResponse<TData>>(response.Response, _settings);
           
        return (result, default);
    }

    public async Task<(ApiResponse<ValidData>, ApiErrorResponse)> CheckValid(
        string authToken,
        string deviceId,
        CancellationToken cancellationToken = default)
    {
        if (authToken == null)
        {
            throw new ArgumentNullException(nameof(authToken));
        }

        if (deviceId == null)
        {
            throw new ArgumentNullException(nameof(deviceId));
        }

        var queryParams = new List<KeyValuePair<string, string>>();
        // Only device_id goes into the query; the token travels in the header.
        queryParams.Add(new KeyValuePair<string, string>(DeviceId, deviceId));

        var uri = buildUri("api/mobile/checkValid", queryParams);
        HttpResponseMessage response = null;
        TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

        try
        {
            using (var hrm = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                hrm.Headers.Add(XDevstormToken, authToken);

                response = await httpClient.SendAsync(hrm);
            }

            if (response == null)
            {
                throw new Exception("response is null or not success");
            }

            talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
            talberexResponse.Response = await response.Content.ReadAsStringAsync();
        }
        catch (Exception ex)
        {
            talberexResponse.ErrorException = ex;
        }

        return DeserializeResponse<ValidData, ApiErrorResponse>(talberexResponse);
    }

    public async Task<(ApiResponse<CustomerData>, ApiErrorResponse)> GetCustomerData(string authToken)
    {
        if (authToken == null)
        {
            throw new ArgumentNullException(nameof(authToken));
        }

        var uri = buildUri("api/mobile/customer", null);
        HttpResponseMessage response = null;
        TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

        try
        {
            using (var hrm = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                hrm.Headers.Add(XDevstormToken, authToken);

              response = await httpClient.SendAsync(hrm);
            }

            // Here a non-success status is turned into an exception, so it surfaces as a thrown
            // exception from DeserializeResponse instead of a parsed ApiErrorResponse.
            if (response == null || !response.IsSuccessStatusCode)
            {
                throw new Exception("response is null or not success");
            }
           
            talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
            talberexResponse.Response = await response.Content.ReadAsStringAsync();
        }
        catch (Exception ex)
        {
            talberexResponse.ErrorException = ex;
        }

        return DeserializeResponse<CustomerData, ApiErrorResponse>(talberexResponse);
    }

    public async Task<(ApiResponse<CardData>, ApiErrorResponse)> GetCardData(string authToken)
    {
        if (authToken == null)
        {
            throw new ArgumentNullException(nameof(authToken));
        }

        var uri = buildUri("api/mobile/getCard", null);
        HttpResponseMessage response = null;
        TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

        try
        {
            using (var hrm = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                hrm.Headers.Add(XDevstormToken, authToken);

                response = await httpClient.SendAsync(hrm);
            }                
        // As in GetCustomerData, a non-success status becomes an exception rather than an error
        // tuple.
        if (response == null || !response.IsSuccessStatusCode)
        {
            throw new Exception("response is null or not success");
        }

        talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
        talberexResponse.Response = await response.Content.ReadAsStringAsync();
    }
        catch (Exception ex)
    {
        talberexResponse.ErrorException = ex;
    }


        return DeserializeResponse<CardData, ApiErrorResponse>(talberexResponse);
}

public async Task<(ApiResponse<ProductsData>, ApiErrorResponse)> GetProductsData(string authToken)
{
    if (authToken == null)
    {
        throw new ArgumentNullException(nameof(authToken));
    }

    var uri = buildUri("api/mobile/products", null);
    HttpResponseMessage response = null;
    TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

    try
    {
        using (var hrm = new HttpRequestMessage(HttpMethod.Get, uri))
        {
            hrm.Headers.Add(XDevstormToken, authToken);

            response = await httpClient.SendAsync(hrm);
        }
        
        if (response == null || !response.IsSuccessStatusCode)
        {
            throw new Exception("response is null or not success");
        }

        talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
        talberexResponse.Response = await response.Content.ReadAsStringAsync();
    }
    catch (Exception ex)
    {
        talberexResponse.ErrorException = ex;
    }

    return DeserializeResponse<ProductsData, ApiErrorResponse>(talberexResponse);
}

public async Task<(ApiResponse<CapacityData>, ApiErrorResponse)> GetCapacityData(string authToken)
{
    if (authToken == null)
    {
        throw new ArgumentNullException(nameof(authToken));
    }

    var uri = buildUri("api/mobile/capacity", null);
    HttpResponseMessage response = null;
    TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

    try
    {
        using (var hrm = new HttpRequestMessage(HttpMethod.Get, uri))
        {
            hrm.Headers.Add(XDevstormToken, authToken);

           response = await httpClient.SendAsync(hrm);
        }   
        // As in CheckValid, only a null response throws; a non-success body is parsed as
        // ApiErrorResponse.
        if (response == null)
        {
            throw new Exception("response is null or not success");
        }

        talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
        talberexResponse.Response = await response.Content.ReadAsStringAsync();
    }
    catch (Exception ex)
    {
        talberexResponse.ErrorException = ex;
    }

    return DeserializeResponse<CapacityData, ApiErrorResponse>(talberexResponse);
}

public async Task<(TransactionResponse, ApiErrorResponse)> GetTransactionsData(
string authToken,
string rfId,
DateTimeOffset dateFrom,
DateTimeOffset dateTo,
int page = int.MinValue)
{
    if (authToken == null)
    {
        throw new ArgumentNullException(nameof(authToken));
    }

    var queryParams = new List<KeyValuePair<string, string>>();
    queryParams.Add(new KeyValuePair<string, string>(RfidCardId, rfId));
    // Both dates are sent as day.month.year text in the offset's own clock, with no time part.
    queryParams.Add(new KeyValuePair<string, string>(DateFrom, dateFrom.ToString("dd.MM.yyyy")));
    queryParams.Add(new KeyValuePair<string, string>(DateTo, dateTo.ToString("dd.MM.yyyy")));

    // page is sent only when zero or more; the int.MinValue default leaves it out.
    if (page >= 0)
    {
        queryParams.Add(new KeyValuePair<string, string>(Page, page.ToString()));
    }

    var uri = buildUri("api/mobile/transactions", queryParams);
    HttpResponseMessage response = null;
    TalberexHttpResponse talberexResponse = new TalberexHttpResponse();

    try
    {
        using (var hrm = new HttpRequestMessage(HttpMethod.Get, uri))
        {

            hrm.Headers.Add(XDevstormToken, authToken);

            response = await httpClient.SendAsync(hrm);
        }   
        if (response == null || !response.IsSuccessStatusCode)
        {
            throw new Exception("response is null or not success");
        }

        talberexResponse.IsSuccessStatusCode = response.IsSuccessStatusCode;
        talberexResponse.Response = await response.Content.ReadAsStringAsync();
    }
    catch (Exception ex)
    {
        talberexResponse.ErrorException = ex;
    }

    // TransactionResponse is not wrapped in ApiResponse, so this method rethrows and deserializes
    // itself instead of using DeserializeResponse.
    if (talberexResponse.ErrorException != null)
    {
        throw talberexResponse.ErrorException;
    }

    return talberexResponse.IsSuccessStatusCode
        ? (JsonConvert.DeserializeObject<TransactionResponse>(talberexResponse.Response, _settings), null)
        : (null, JsonConvert.DeserializeObject<ApiErrorResponse>(talberexResponse.Response, _settings));
}

public async Task<ValidateUserResult> ValidateUser(TalberexAuthCredentials authCredentials)
{
    var result = new ValidateUserResult
    {
        AuthToken = authCredentials.AuthToken,
        ExpiresIn = authCredentials.AuthTokenExpiry
    };

    // Days counts whole days, so expired means fewer than two full days remain: an expiry 47 hours
    // ahead gives Days 1, isExpired true, and a new token is requested even if the server still
    // accepts the old one.
    bool isExpired = (authCredentials.AuthTokenExpiry.Subtract(DateTime.UtcNow).Days < 2);

    // Die Token Gültigkeit überprüfen falls nicht expired check
    var (checkValid, checkError) = await CheckValid(authCredentials.AuthToken, authCredentials.DeviceId);
    // CheckValid runs even when the token is near expiry; valid needs no error body and Code 200
    // in the payload.
    var isValid = checkError == null && checkValid.Code == 200;

    result.ApiError = checkError;

    if (!isExpired && isValid) // token valid
    {
        result.IsValid = true;
        return result;
    }

    // authToken ist nicht gültig somit mit dem ClientID oder rfId authentifizieren

    // sobald clientId 0 ist vom rfId kommend => else bedeuted es ist 0 weil die pararemeter rf_card_id ist
    var isQrcode = (authCredentials.ClientIdInt == 0);
    // ClientIdInt 0 selects the card-only path: Authenticate gets no client id, so rfid_card_id
    // carries the card id with the -Mobile suffix.
    var (authData, authError) = await Authenticate(isQrcode ? (long?)null : authCredentials.ClientIdInt, authCredentials.RfId, authCredentials.DeviceId,
        authCredentials.DeviceName, isQrcode, authCredentials.IsPCard);

    // ApiError from the check stays set next to AuthError, so the parameterless overload can log
    // both.
    result.AuthError = authError;
    if (authData != null && authData.Code == 200)
    {
        // On success the new token and expiry replace the values copied from the credentials.
        result.AuthToken = authData.Data.AccessToken;
        result.ExpiresIn = authData.Data.ExpiresIn;
        result.IsValid = true;
    }
    else
    {
        // On failure the result keeps the old token and expiry copied at the start.
        result.IsValid = false;
    }

    return result;
}

/// <summary>
/// Pairs are joined as &amp;key=value and the first '&amp;' is dropped with ToString(1, Length -
/// 1): device_id=a and device_name=b give BaseUrl/path?device_id=a&amp;device_name=b. With no
/// pairs, no '?' is added. Keys and values are appended as they stand.
/// </summary>
private Uri buildUri(string scriptName, List<KeyValuePair<string, string>> queryParams)
{
    if (queryParams == null)
    {
        queryParams = new List<KeyValuePair<string, string>>();
    }

    StringBuilder b = null;

    if ((queryParams != null) && (queryParams.Count > 0))
    {
        b = new StringBuilder();
        foreach (var kvp in queryParams)
        {
            b.AppendFormat("&{0}={1}", kvp.Key, kvp.Value);
        }
    }

    return new Uri(BaseUrl + "/" + scriptName + ((b != null) ? "?" + b.ToString(1, b.Length - 1) : ""));
}

public static void SetApiCredentials
    (long clientIdInt = 0,
        string rfId = null, 
        string deviceId = null, 
        string deviceName = null, 
        string authToken = null, 
        DateTimeOffset expiration = default,
        bool isPCard = false
        )
{
    // Every value is stored under the instance number Tools.instanceConfig.Gnr, which
    // LoadTalberexAuthCredentials reads too; expiration keeps only its DateTime part, without the
    // offset.
    int nr = Tools.instanceConfig.Gnr;
    SqlDatabase.setSetting<long>(nr, SettingType.TalberexApiClientId, clientIdInt );
    SqlDatabase.setSetting<string>(nr, SettingType.TalberexApiRfId, rfId);
    SqlDatabase.setSetting<string>(nr, SettingType.TalberexApiDeviceId, deviceId);
    SqlDatabase.setSetting<string>(nr, SettingType.TalberexApiDeviceName, deviceName);
    SqlDatabase.setSetting<string>(nr, SettingType.TalberexApiAuthToken, authToken);
    SqlDatabase.setSetting<DateTime>(nr, SettingType.TalberexApiAuthTokenExpiration, expiration.DateTime);
    SqlDatabase.setSetting<bool>(nr, SettingType.TalberexApiIsPCard, isPCard);
}

public void ClearApiCredentials()
{
    // Stored values are overwritten with defaults, not removed.
    SetApiCredentials(0, null, null, null, null, default, false);
}

public static TalberexAuthCredentials LoadTalberexAuthCredentials()
{
    // A missing client id reads as 0, which ValidateUser treats as the card-only path.
    int clientIdInt = SqlDatabase.getSetting<int>(Tools.instanceConfig.Gnr, SettingType.TalberexApiClientId, 0);
    string rfId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, SettingType.TalberexApiRfId);
    string deviceId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, SettingType.TalberexApiDeviceId);
    string deviceName = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, SettingType.TalberexApiDeviceName);

    string authToken = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, SettingType.TalberexApiAuthToken);
    DateTime tokenExpiration = SqlDatabase.getSetting<DateTime>(Tools.instanceConfig.Gnr, SettingType.TalberexApiAuthTokenExpiration);
    bool isPCard = SqlDatabase.getSetting<bool>(Tools.instanceConfig.Gnr, SettingType.TalberexApiIsPCard, false);

    return new TalberexAuthCredentials(clientIdInt, rfId, deviceId, deviceName, authToken, tokenExpiration, isPCard);
}

public async Task<ValidateUserResult> ValidateUser()
{
    TalberexAuthCredentials talberexAuthCredentials = LoadTalberexAuthCredentials();

    // Goes through the shared Tools.TalberexApiInstance and not through this instance.
    var validateResult = await Tools.TalberexApiInstance.ValidateUser(talberexAuthCredentials);

    // On failure nothing is written back, so the stored token and expiry stay as they were.
    if (validateResult.IsValid == false)
    {
        if (validateResult.ApiError != null)
        {
            Logger.Log($"Talberex Api - {nameof(validateResult)} Api-Error - " +
                       $"Code: {validateResult.ApiError.Code}, " +
                       $"Message: {validateResult.ApiError.Message}");
        }

        if (validateResult.AuthError != null)
        {
            Logger.Log($"Talberex Api - {nameof(validateResult)} Auth-Error - " +
                       $"Code: {validateResult.AuthError.Code}, " +
                       $"Message: {validateResult.AuthError.Message}");
        } 

        return validateResult;
    }

    // aktualisiterte TalberexAuthCredentials holen falls es ein neues Ablaufdatum gibt
    SetApiCredentials(
        talberexAuthCredentials.ClientIdInt,
        talberexAuthCredentials.RfId,
        talberexAuthCredentials.DeviceId,
        talberexAuthCredentials.DeviceName,
        validateResult.AuthToken,
        (DateTimeOffset)validateResult.ExpiresIn,
        talberexAuthCredentials.IsPCard);

    // At this point the token and expiry from validation have been saved together with the
    // unchanged identity fields.
    return validateResult;
}

}

/// <summary>
/// AuthToken and ExpiresIn hold the new values when Authenticate ran and succeeded, otherwise the
/// ones passed in.
/// </summary>
public class ValidateUserResult
{
    public string AuthToken { get; set; }
    public DateTime ExpiresIn { get; set; }

    public bool IsValid { get; set; }
    public AuthErrorResponse AuthError { get; set; }

    public ApiErrorResponse ApiError { get; set; }
}

/// <summary>
/// Carries data from the send step to deserialization; a set ErrorException takes precedence over
/// the other two fields.
/// </summary>
public class TalberexHttpResponse
{
    public string Response { get; set; }
    public Exception ErrorException { get; set; }

    public bool IsSuccessStatusCode { get; set; }
}
