/*
 * Builds each server call on top of Http. Data requests go to vars.BaseUrl on port 8905 and name
 * the table from vars.CurrentTable; the two logins go to vars.AuthUrl and store an accepted user
 * in vars.user. Listing tables and searching use GET, while updating, fetching by id and deleting
 * post a JSON object serialized from a dictionary. Both vars.BaseUrl and vars.CurrentTable are
 * read when each call is made, so they must be set before any data call.
 */
using CbManager7.Api;
using CbManager7.Define;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CbManager7.Api
{
    class NativeApi : IApiInterface
    {
        List<Models.Table> IApiInterface.GetAllTables()
        {
            // getJSONObject turns a failed request, a non-200 status, an empty body or unparsable
            // JSON into null, so callers must handle a null list.
            return Http.getJSONObject<List<Models.Table>>(vars.BaseUrl + ":8905/m/storm/all", null);
        }

        /// <summary>
        /// Returns nothing: the raw reply text, or "" after a failed request, is passed to
        /// CommFunction.NewResultHandle. Sort and dir are always sent empty. getJSONString
        /// URL-encodes every value, so a where clause containing spaces or quotes reaches the
        /// server intact.
        /// </summary>
        void IApiInterface.GetSearchPagedRecords(string where, int page, int size)
        {
            List<KeyValuePair<string, string>> param = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("table",vars.CurrentTable),
                new KeyValuePair<string,string>("where",where),
                new KeyValuePair<string,string>("page",page.ToString()),
                new KeyValuePair<string,string>("size",size.ToString()),
                new KeyValuePair<string,string>("sort",""),
                new KeyValuePair<string,string>("dir","")
            };
            string url = vars.BaseUrl + ":8905/storm/where";
            var result = Http.getJSONString(url, param);
            Define.CommFunction.NewResultHandle(result);
        }
        
        /// <summary>
        /// Posts {table, field, subField, val, ids} to /storm/update and returns the per-record
        /// results. A reply that does not parse as a list is written to debug output, and null is
        /// returned instead.
        /// </summary>
        List<Models.ExecuteResult> IApiInterface.UpdateField(List<int> ids, string fieldName,string subFieldName, object newValue)
        {
            Dictionary<string, object> fieldDic = new Dictionary<string, object>()
            {
                {"table", vars.CurrentTable},
                {"field", fieldName},
                {"subField",subFieldName },
                {"val", newValue},
                {"ids", ids}
            };
            string postdata = Newtonsoft.Json.JsonConvert.SerializeObject(fieldDic);

            string result = Http.Post(postdata, vars.BaseUrl + ":8905/storm/update");
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Models.ExecuteResult>>(result);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Only the table and the ids are sent. Turning the reply text into FlatRecord objects is
        /// left to CommFunction.SomeResultHandle.
        /// </summary>
        List<Models.FlatRecord> IApiInterface.GetSomeData(List<int> ids)
        {
            Dictionary<string, object> fieldDic = new Dictionary<string, object>()
            {
                {"table", vars.CurrentTable},
                {"ids", ids}
            };
            string postdata = Newtonsoft.Json.JsonConvert.SerializeObject(fieldDic);

            string result = Http.Post(postdata, vars.BaseUrl + ":8905/storm/some");
            return CommFunction.SomeResultHandle(result);
        }

        /// <summary>
        /// mac and clientId are concatenated into the query as they are, without encoding. A login
        /// is accepted only when the reply parses to a user with a non-empty token and a role of at
        /// least 65536, and only then is vars.user replaced. Deserialization here is not wrapped in
        /// try, so an exception from it reaches the caller.
        /// </summary>
        bool IApiInterface.LoginByMac(string mac)
        {
            var response = Http.getJSONString(vars.AuthUrl + "/api/login/mac?mac=" + mac + "&clientId=" + vars.clientId,
                null);
            var user = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.User>(response);
            if (user != null && user.token != null && user.token != "" && user.role >= 65536)
            {
                vars.user = user;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same acceptance test as LoginByMac, but sends the credentials as a JSON body.
        /// vars.user is written only in the success branch, so a refused or failed login leaves it
        /// unchanged.
        /// </summary>
        bool IApiInterface.LoginByPassword(string username, string password)
        {
            Dictionary<string, string> form = new Dictionary<string, string>()
            {
                {"username",username},
                {"password",password},
                {"clientId",vars.clientId}
            };
            var postdata = Newtonsoft.Json.JsonConvert.SerializeObject(form);
            string result = Http.Post(postdata, vars.AuthUrl + "/api/login/pwd");
            var user = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.User>(result);
            if (user != null && user.token != null && user.token != "" && user.role >= 65536)
            {
                vars.user = user;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Posts to the same /storm/update endpoint as UpdateField, adding "base":"storm" and pos
        /// to the body. The reply is handled in the same way.
        /// </summary>
        List<Models.ExecuteResult> IApiInterface.UpdateJsonField(List<int> ids, string fieldName, string subFieldName, int pos, object newValue)
        {
            Dictionary<string, object> fieldDic = new Dictionary<string, object>()
            {
                {"base", "storm" },
                {"table", vars.CurrentTable},
                {"field", fieldName},
                {"subField",subFieldName },
                {"pos",pos },
                {"val", newValue},
                {"ids", ids}
            };
            string postdata = Newtonsoft.Json.JsonConvert.SerializeObject(fieldDic);

            string result = Http.Post(postdata, vars.BaseUrl + ":8905/storm/update");
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Models.ExecuteResult>>(result);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// The reply from Post is discarded, so the caller gets no sign of whether the delete
        /// succeeded.
        /// </summary>
        void IApiInterface.Delete(List<int> ids)
        {
            Dictionary<string, object> obj = new Dictionary<string, object>() { { "ids", ids }, { "table", vars.CurrentTable } };
            try
            {
                Http.Post(Newtonsoft.Json.JsonConvert.SerializeObject(obj), vars.BaseUrl + ":8905/storm/delete");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
    }
}
