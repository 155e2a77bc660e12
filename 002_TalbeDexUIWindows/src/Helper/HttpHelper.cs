/*
 * Turns objects into URL query strings and sends WebRequests whose JSON or base64 bodies are
 * decoded into RequestResponse results. BuildDefaultUri, BuildCustomUri and BuildAnalyticsUri set
 * the host, port and scheme from Settings and fill the query. They use BuildNonObjectsParams for
 * leaves and collections and BuildParamsRecursively for object graphs. Each fragment ends in "&",
 * and the builders cut the last character. GetResponseAsync and GetFileResponseAsync catch every
 * exception and pass it to HandleWebExceptionAsync, which maps it to the Exception stored in
 * RequestResponse.Error. HandleUnauthorizedError takes such an error and, for an
 * UnauthorizedAccessException, restarts the app at the login screen.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Properties;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using CommonServiceLocator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;

namespace TalbeDex.UI.Windows.Helper
{
    public class HttpHelper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Walks the public properties of obj_.Obj by reflection and appends "name=value&amp;"
        /// pairs, skipping properties marked IgnoreProperty and those whose value is null. Names
        /// carry the parent path joined by dots, so nested objects flatten into keys such as
        /// "filter.address.city". When no property yields a value, the result is an empty string.
        /// </summary>
        private static string BuildParamsRecursively(QueryObject obj_)
        {
            string queryParams = "";
            object obj = obj_.Obj;

            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (!property.IsDefined(typeof(IgnoreProperty), false))
                {
                    object o = property.GetValue(obj);

                    if (o != null)
                    {
                        // The first letter is lowered to give camelCase keys. For example,
                        // property "StartDate" under parent "filter" gives "filter.startDate", and
                        // with a null Parent it is just "startDate".
                        string name = (obj_.Parent != null ? obj_.Parent + "." : "") + (property.Name.Substring(0, 1)).ToLower() + property.Name.Substring(1);
                        var oType = o.GetType();

                        // Arrays are indexed from zero. An int[] { 3, 7 } named "ids" becomes
                        // "ids[0]=3&ids[1]=7&". Elements that are not leaves recurse with "ids[0]"
                        // as their parent path.
                        if (oType.IsArray)
                        {
                            int i = 0;
                            foreach (object subobj in (Array)o)
                            {
                                if (IsPrimitive(subobj.GetType()))
                                {
                                    queryParams += name + "[" + i + "]=" + HttpUtility.UrlEncode(Convert.ToString(subobj, CultureInfo.InvariantCulture)) + "&";
                                }
                                else
                                {
                                    var subObject = new QueryObject(name + "[" + i + "]", subobj);
                                    queryParams += BuildParamsRecursively(subObject) + "&";
                                }

                                i++;
                            }
                        }
                        else if (o is ICollection)
                        {
                            // Uses the same indexing as the array branch, for lists and other
                            // non-array collections. The array branch is tested first, so arrays
                            // never reach this one.
                            int i = 0;
                            foreach (object subobj in o as IEnumerable)
                            {
                                if (IsPrimitive(subobj.GetType()))
                                {
                                    queryParams += name + "[" + i + "]=" + HttpUtility.UrlEncode(Convert.ToString(subobj, CultureInfo.InvariantCulture)) + "&";
                                }
                                else
                                {
                                    var subObject = new QueryObject(name + "[" + i + "]", subobj);
                                    queryParams += BuildParamsRecursively(subObject) + "&";
                                }
                                i++;
                            }
                        }
                        else if (IsPrimitive(oType))
                        {
                            // Leaves are written with invariant culture and UTF-8 URL encoding, so
                            // a double 1.5 is sent as "1.5" whatever the machine's locale.
                            queryParams += name + "=" + HttpUtility.UrlEncode(Convert.ToString(o, CultureInfo.InvariantCulture), Encoding.UTF8) + "&";
                        }
                        else if (o is decimal)
                        {
                            // decimal is not a CLR primitive, so it needs its own branch.
                            // Invariant culture keeps "." as the decimal separator.
                            queryParams += name + "=" + HttpUtility.UrlEncode(((decimal)o).ToString(CultureInfo.InvariantCulture), Encoding.UTF8) + "&";
                        }
                        else if (o is DateTime)
                        {
                            // Dates use day/month/four-digit year and 24-hour time with literal
                            // slashes, independent of the current culture. The space and colons
                            // are then URL-encoded.
                            queryParams += name + "=" + HttpUtility.UrlEncode(((DateTime)o).ToString("dd'/'MM'/'yyyy HH:mm:ss", CultureInfo.InvariantCulture), Encoding.UTF8) + "&";
                        }
                        else
                        {
                            // Any other value, including structs other than decimal and DateTime,
                            // is treated as a nested object and flattened under its dotted name.
                            QueryObject newObj = new QueryObject(name, o);
                            queryParams += BuildParamsRecursively(newObj) + "&";
                        }
                    }
                }
            }
            return queryParams;
        }

        /// <summary>
        /// Leaf values are CLR primitives, string, enums and Guid. decimal, DateTime and other
        /// structs are not leaves.
        /// </summary>
        private static bool IsPrimitive(Type cType)
        {
            if (cType.IsPrimitive || cType == typeof(string) || cType == typeof(double) || cType.IsEnum || cType == typeof(Guid))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a URI against the configured default host. It adds the terminal credentials under
        /// the "credentials" prefix, then each usable QueryObject. Leaves and collections go
        /// through BuildNonObjectsParams, and everything else goes through BuildParamsRecursively.
        /// </summary>
        public static UriBuilder BuildDefaultUri(string path_, params QueryObject[] objs_)
        {
            UriBuilder builder = new UriBuilder();
            builder.Host = Settings.Default.Host;
            builder.Port = Settings.Default.Port;
            builder.Scheme = Settings.Default.Scheme;
            builder.Path = path_;

            /* Add credentials */
            string parameters = "";
            // A new TerminalCredentialsDTO is flattened on every call, and its keys come before
            // any caller parameters in the query.
            parameters += BuildParamsRecursively(new QueryObject("credentials", new TerminalCredentialsDTO()));

            foreach (QueryObject obj in objs_)
            {
                // Entries that are null, or whose Obj is null, are skipped without error.
                if (obj != null && obj.Obj != null)
                {
                    if (IsPrimitive(obj.Obj.GetType()) || obj.Obj is ICollection)
                    {
                        parameters += BuildNonObjectsParams(obj);
                    }
                    else
                    {
                        parameters += BuildParamsRecursively(obj);
                    }
                }
            }

            // Drops the trailing "&" left by the last fragment.
            parameters = parameters.Substring(0, parameters.Length - 1);
            builder.Query = parameters;

            return builder;
        }

        /// <summary>
        /// Delegates to the overload below, passing the configured default host.
        /// </summary>
        public static UriBuilder BuildCustomUri(string path_, params QueryObject[] objs_)
        {
            return BuildCustomUri(path_, Settings.Default.Host, objs_);
        }

        /// <summary>
        /// Unlike BuildDefaultUri, this adds no credentials and sets a query only when at least one
        /// QueryObject is given. Entries are not null-checked here.
        /// </summary>
        public static UriBuilder BuildCustomUri(string path_, string host_, params QueryObject[] objs_)
        {
            UriBuilder builder = new UriBuilder();
            builder.Host = host_;
            builder.Port = Settings.Default.Port;
            builder.Scheme = Settings.Default.Scheme;
            builder.Path = path_;

            if (objs_ != null && objs_.Length > 0)
            {
                string parameters = "";

                foreach (QueryObject obj in objs_)
                {
                    if (IsPrimitive(obj.Obj.GetType()) || obj.Obj is ICollection)
                    {
                        parameters += BuildNonObjectsParams(obj);
                    }
                    else
                    {
                        parameters += BuildParamsRecursively(obj);
                    }
                }

                parameters = parameters.Substring(0, parameters.Length - 1);
                builder.Query = parameters;
            }

            return builder;
        }

        /// <summary>
        /// Builds the analytics hit URI from Settings. It adds the fixed keys tid, v and dh and a
        /// client id cid, then each caller QueryObject as a leaf or collection. Only host and path
        /// are set on the builder, and the query is assigned only when objs_ is not null.
        /// </summary>
        public static UriBuilder BuildAnalyticsUri(params QueryObject[] objs_)
        {
            UriBuilder builder = new UriBuilder();

            builder.Host = Settings.Default.AnalyticsHost;
            builder.Path = Settings.Default.AnalyticsPath;

            string parameters = "";
            parameters += BuildNonObjectsParams(new QueryObject("tid", Settings.Default.AnalyticsAppId));
            parameters += BuildNonObjectsParams(new QueryObject("v", Settings.Default.AnalyticsProtocolVersion));
            parameters += BuildNonObjectsParams(new QueryObject("dh", Settings.Default.AnalyticsPlatformName));

            string appGuid = Settings.Default.AnalyticsUUID;

            // A stored value of "0" means no id exists yet. A new Guid is then generated and
            // saved, so later calls reuse the same cid.
            if (appGuid.Equals("0"))
            {
                appGuid = Guid.NewGuid().ToString();
                Settings.Default.AnalyticsUUID = appGuid;
                Settings.Default.Save();
            }

            parameters += BuildNonObjectsParams(new QueryObject("cid", appGuid));

            if (objs_ != null)
            {
                foreach (QueryObject obj in objs_)
                {
                    parameters += BuildNonObjectsParams(obj);
                }

                parameters = parameters.Substring(0, parameters.Length - 1);
                builder.Query = parameters;
            }

            return builder;
        }

        /// <summary>
        /// Writes a single leaf as "parent=value&amp;". A collection becomes indexed
        /// "parent[i]=value&amp;" pairs, recursing into elements that are not leaves; for example,
        /// a list of two strings named "tags" yields "tags[0]=...&amp;tags[1]=...&amp;".
        /// </summary>
        private static string BuildNonObjectsParams(QueryObject obj_)
        {
            string parameters = "";

            if (IsPrimitive(obj_.Obj.GetType()))
            {
                return obj_.Parent + "=" + HttpUtility.UrlEncode(Convert.ToString(obj_.Obj, CultureInfo.InvariantCulture)) + "&";
            }

            var subObjects = obj_.Obj as IEnumerable;
            int i = 0;
            foreach (object subobj in subObjects)
            {
                if (IsPrimitive(subobj.GetType()))
                {
                    parameters += obj_.Parent + "[" + i + "]=" + HttpUtility.UrlEncode(Convert.ToString(subobj, CultureInfo.InvariantCulture)) + "&";
                }
                else
                {
                    var subObject = new QueryObject(obj_.Parent + "[" + i + "]", subobj);
                    parameters += BuildParamsRecursively(subObject) + "&";
                }
                i++;
            }

            return parameters;
        }

        /// <summary>
        /// Reads the whole stream as text, logs it at debug level and deserializes it with
        /// JavaScriptSerializer. The serializer's InvalidOperationException, ArgumentNullException
        /// and ArgumentException are rethrown as SerializationException, with the original as the
        /// inner exception. Disposing the StreamReader also disposes the stream.
        /// </summary>
        public static async Task<T> DeserializeResponseAsync<T>(Stream stream)
        {
            using (StreamReader streamReader = new StreamReader(stream))
            {
                JavaScriptSerializer jSerialize = new JavaScriptSerializer();
                string result = await streamReader.ReadToEndAsync();
                log.Debug(result);

                try
                {
                    return jSerialize.Deserialize<T>(result);
                }
                catch (InvalidOperationException ioe)
                {
                    throw new SerializationException("Cannot deserialize object", ioe);
                }
                catch (ArgumentNullException ane)
                {
                    throw new SerializationException("Trying to deserialize null object", ane);
                }
                catch (ArgumentException ae)
                {
                    throw new SerializationException("Trying to deserialize invalid object", ae);
                }
            }
        }

        /// <summary>
        /// A failed request never throws here. Any exception raised during the call or the
        /// deserialization is logged and converted by HandleWebExceptionAsync into response.Error,
        /// and Response is left unassigned.
        /// </summary>
        public static async Task<RequestResponse<T>> GetResponseAsync<T>(WebRequest webRequest)
        {
            var response = new RequestResponse<T>();
            try
            {
                using (WebResponse webResponse = await webRequest.GetResponseAsync())
                using (Stream streamResponse = webResponse.GetResponseStream())
                    response.Response = await DeserializeResponseAsync<T>(streamResponse);
            }
            catch (Exception e)
            {
                log.Error("Erro ao fazer a requisição: " + webRequest.RequestUri.AbsolutePath);
                response.Error = await HandleWebExceptionAsync(e);
            }

            return response;
        }

        /// <summary>
        /// Expects the body to be base64 text and decodes it to bytes. A body that is not valid
        /// base64 raises FormatException, which ends up unchanged in response.Error because it is
        /// not a WebException.
        /// </summary>
        public static async Task<RequestResponse<byte[]>> GetFileResponseAsync(WebRequest webRequest)
        {
            var response = new RequestResponse<byte[]>();
            try
            {
                using (WebResponse webResponse = await webRequest.GetResponseAsync())
                using (Stream streamResponse = webResponse.GetResponseStream())
                using (StreamReader sr = new StreamReader(streamResponse))
                {
                    var data = sr.ReadToEnd();
                    log.Debug("File response received");
                    response.Response = System.Convert.FromBase64String(data);
                }
            }
            catch (Exception e)
            {
                log.Error("Erro ao fazer a requisição: " + webRequest.RequestUri.AbsolutePath);
                response.Error = await HandleWebExceptionAsync(e);
            }

            return response;
        }

        /// <summary>
        /// Maps a failure to the Exception the caller sees. Non-web exceptions are logged as fatal
        /// and returned as they are. Web exceptions become UnauthorizedAccessException,
        /// ApiException or a plain Exception carrying an error text, with the WebException as the
        /// inner exception.
        /// </summary>
        private static async Task<Exception> HandleWebExceptionAsync(Exception exception)
        {
            WebException e = exception as WebException;
            if (e == null)
            {
                log.Fatal(exception);
                return exception;
            }

            string error;
            // On .NET a refused connection comes as UnknownError, with an HttpRequestException
            // that names it a connection error; it is read as the ConnectFailure it was.
            switch (e.InnerException is System.Net.Http.HttpRequestException { HttpRequestError: System.Net.Http.HttpRequestError.ConnectionError } ? WebExceptionStatus.ConnectFailure : e.Status)
            {
                // For an HTTP error status, the body is parsed as ErrorMOD and its Error text
                // becomes the message.
                case WebExceptionStatus.ProtocolError:
                    HttpWebResponse httpResponse = e.Response as HttpWebResponse;
                    bool isUnauthorized = httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized;

                    try
                    {
                        ErrorMOD errorMOD = await DeserializeResponseAsync<ErrorMOD>(e.Response.GetResponseStream());
                        error = errorMOD?.Error;
                        log.Warn(error);
                    }
                    catch (Exception se)
                    {
                        log.Warn(se);
                        // Even when the body cannot be read or parsed, a 401 must still end the session.
                        // Any other status becomes an ApiException carrying the HTTP status.
                        if (isUnauthorized)
                        {
                            return new UnauthorizedAccessException(httpResponse.StatusDescription, e);
                        }

                        return new ApiException(se.Message, httpResponse.StatusDescription,
                            httpResponse.StatusCode);
                    }

                    // A 401, or an Error equal to MerchantTerminalNotFound, is reported as
                    // UnauthorizedAccessException, which HandleUnauthorizedError turns into a
                    // return to login. Other statuses fall through to a plain Exception carrying
                    // the server's error text.
                    if (isUnauthorized || MessagesEnum.MerchantTerminalNotFound.ToString().Equals(error))
                    {
                        return new UnauthorizedAccessException(error ?? httpResponse.StatusDescription, e);
                    }
                    break;
                // Timeouts and failed connections share one message key,
                // EvCashCommunicationProblem, as the error text.
                case WebExceptionStatus.Timeout:
                case WebExceptionStatus.ConnectFailure:
                    log.Error(MessagesEnum.EvCashCommunicationProblem);
                    error = MessagesEnum.EvCashCommunicationProblem.ToString();
                    break;
                // Any other status uses the WebException's own message.
                default:
                    error = e.Message;
                    log.Error(e);
                    break;
            }

            return new Exception(error, e);
        }

        /// <summary>
        /// If e is an UnauthorizedAccessException, this restarts the app at login with the
        /// session-expired message key and returns true. Any other exception, or null, returns
        /// false and does nothing.
        /// </summary>
        public static bool HandleUnauthorizedError(Exception e)
        {
            if (e is UnauthorizedAccessException)
            {
                ServiceLocator.Current.GetInstance<Services.IAppRestartService>()
                   .RestartToLogin(Services.AppRestartService.SessionExpiredMessageKey);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Because the method is async void, the caller cannot await it or observe failures. Every
        /// exception is therefore caught here and only logged, and the mapped exception is
        /// discarded.
        /// </summary>
        public static async void DoRequestAsyncWithoutResponse(WebRequest webRequest)
        {
            try
            {
                using (HttpWebResponse response = (HttpWebResponse) await webRequest.GetResponseAsync())
                {
                    // A response outside 200–299 is logged together with its status code. No
                    // result reaches the caller.
                    if (!IsSuccessStatusCode(response.StatusCode))
                        log.ErrorFormat("Falha ao fazer a requisição: {0} - StatusCode: {1} ", webRequest.RequestUri.AbsolutePath, response.StatusCode);
                }
            }
            catch (Exception e)
            {
                log.Error("Erro ao fazer a requisição: " + webRequest.RequestUri.AbsolutePath);
                await HandleWebExceptionAsync(e);
            }
        }

        /// <summary>
        /// Returns true for any code from 200 through 299 inclusive, so 204 counts as success and
        /// 304 does not.
        /// </summary>
        public static bool IsSuccessStatusCode(HttpStatusCode code)
        {
            return (int)code >= 200 && (int)code <= 299;
        }
    }

    /// <summary>
    /// A marker attribute: properties carrying it are left out of the query strings built by
    /// BuildParamsRecursively.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class IgnoreProperty : Attribute
    {
        public IgnoreProperty() { }
    }
}
