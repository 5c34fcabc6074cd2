/*
 * Lists the operations the manager performs against the data server and the login server.
 * NativeApi implements every member explicitly, so callers reach those members only through an
 * IApiInterface reference.
 */
using CbManager7.Models;
using System.Collections.Generic;

namespace CbManager7.Api
{
    internal interface IApiInterface
    {
        List<Table> GetAllTables();
        void GetSearchPagedRecords(string where, int page,int size);
        List<ExecuteResult> UpdateField(List<int> ids, string fieldName,string subFieldName, object newValue);
        List<ExecuteResult> UpdateJsonField(List<int> ids, string fieldName, string subFieldName, int pos, object newValue);
        List<FlatRecord> GetSomeData(List<int> ids);
        bool LoginByMac(string mac);
        bool LoginByPassword(string username,string password);
        void Delete(List<int> ids);
    }
}
