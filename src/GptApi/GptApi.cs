/*
 * Defines the record of one AI question and answer and posts it to the backend's gptRecord/add
 * endpoint through the shared ThisAddIn.restClient. The request carries the logged-in user's
 * token, so ThisAddIn.userLoginRes must be set before the call. The response status and body are
 * written to the debug log and not otherwise acted on.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;
using Serilog;

namespace ZenteVan.GptApi
{
    /// <summary>
    /// 一次AI问答的记录
    /// </summary>
    public class GptRecord
    {
        public string userName { get; set; }
        public string mobile { get; set; }
        public string userNickname { get; set; }
        public string question { get; set; }
        public string answer { get; set; }
    }

    public class GptApi
    {
        /// <summary>
        /// 将问答记录提交到后台（camelCase JSON，用户 token 认证）
        /// </summary>
        public async Task AddGptRecord(GptRecord gptRecord)
        {
            var request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/gptRecord/add",
                Method = Method.Post,
                RequestFormat = DataFormat.Json
            };
            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            // The camelCase resolver leaves these property names as they are because they already
            // start lowercase, for example userNickname stays userNickname.
            request.AddJsonBody(JsonConvert.SerializeObject(gptRecord, new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            }));

            RestResponse response = await ThisAddIn.restClient.ExecuteAsync(request);
            Log.Debug("AddGptRecord: " + response.StatusCode + " " + response.Content);
        }
    }
}
