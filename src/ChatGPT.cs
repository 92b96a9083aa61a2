/*
 * Sends a question to a GPT backend at BaseInfor.base_gpt_uri as a JSON POST, reads a reply of the
 * form {code, msg, data}, and uses the answer. The question comes from an argument, from
 * WordTools.GetPrompt or from the current Word selection. A code of "0" means success. The answer
 * is then stored in the shared static BaseInfor.base_gpt_data, and most variants also write it
 * into the active document after the selection, either all at once (output_Quickly) or one
 * character at a time (output_Slowly). Two variants then log the question and answer through
 * GptApi.AddGptRecord. Any other code shows the server's msg in a message box.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Security.Policy;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.ComponentModel;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan
{
    class ChatGPT
    {

        // 调用GPT的 APIKey
        private const string OPENAPI_TOKEN = "YOUR_OPENAI_API_KEY";

        /// <summary>
        /// Writes nothing to the document. Callers get the answer only by reading
        /// BaseInfor.base_gpt_data after awaiting. The field is cleared first, so a failed,
        /// rejected or throwing call leaves it empty rather than holding the previous answer.
        /// </summary>
        public static async Task GetResultByAIAsync(string prompt, string apikey, string openapi_model)
        {
            BaseInfor.base_gpt_data = string.Empty;

            // Only a null prompt reaches the "no valid question" box. A whitespace-only prompt
            // trims to "", which is not null, so it is still sent.
            prompt = prompt?.Trim();

            string result = string.Empty;
            if (prompt != null)
            {
                string url = BaseInfor.base_gpt_uri + "/gpt3";
                // System.Text.Json keeps the member names as written, so the body is
                // {"prompt":…,"apikey":…,"openapi_model":…}.
                var requestData = new { prompt, apikey, openapi_model };
                Debug.WriteLine("-----------------------------------------------------------" + requestData);
                string requestBody = JsonSerializer.Serialize(requestData);

                // A new HttpClient is created per call and disposed when the method ends.
                using HttpClient client = new HttpClient();

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new StringContent(requestBody);
                // Replaces StringContent's default text/plain content type so the server reads the
                // body as JSON.
                request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                HttpResponseMessage response = await client.SendAsync(request);

                // The HTTP status is never checked. Whatever body comes back is parsed, and only
                // its "code" field decides success.
                string responseBody = await response.Content.ReadAsStringAsync();


                // JObject.Parse throws if the body is not a JSON object, for example an HTML error
                // page. The "code" and "msg" keys must be present, since indexing a missing key
                // gives null and ToString then throws.
                JObject jsondataResult = JObject.Parse(responseBody);
                string code = jsondataResult["code"].ToString();
                string msg = jsondataResult["msg"].ToString();
                // JValue.ToString yields "0" for both a numeric 0 and the string "0", so either
                // form counts as success.
                if (code == "0")
                {
                    string data = jsondataResult["data"].ToString();
                    BaseInfor.base_gpt_data = data;

                    // The logged name, mobile and nickname are all filled from the same
                    // BaseInfor.username value.
                    GptApi.GptRecord gptRecord = new GptApi.GptRecord()
                    {
                        userName = BaseInfor.username,
                        mobile = BaseInfor.username,
                        userNickname = BaseInfor.username,
                        question = prompt,
                        answer = data,
                    };

                    GptApi.GptApi gptApi = new GptApi.GptApi();
                    // Awaited after the answer has been stored. If logging throws, the exception
                    // reaches the caller even though base_gpt_data already holds the answer.
                    await gptApi.AddGptRecord(gptRecord);

                    result = data;

                }
                else
                {
                    // Shows the server's msg followed by "!", and base_gpt_data stays empty.
                    MessageBox.Show(msg + "!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                MessageBox.Show("没有有效问题!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }



        }


        /// <summary>
        /// 3.5版本 函数调用， 快速回答
        /// </summary>
        public static async Task GetChatgpt35ByPromptQuickly(string prompt,string apikey, string openapi_model)
        {
            // Unlike GetResultByAIAsync, the prompt is not trimmed and base_gpt_data is not
            // cleared first. A rejected call therefore leaves the previous answer in place.
            if (prompt != null)
            {

                // The splash form is shown before the request, so it is up while the network call
                // runs.
                CommonTools.ShowSplashForm("正在处理，请耐心等待...", "", 3);

                Debug.WriteLine("-----------------------------------------------------------");
                string url = BaseInfor.base_gpt_uri + "/gpt3";
                var requestData = new { prompt, apikey, openapi_model };
                Debug.WriteLine("-----------------------------------------------------------" + requestData);
                string requestBody = JsonSerializer.Serialize(requestData);

                Debug.WriteLine("-----------------------------------------------------------");

                using HttpClient client = new HttpClient();

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new StringContent(requestBody);
                request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                HttpResponseMessage response = await client.SendAsync(request);

                string responseBody = await response.Content.ReadAsStringAsync();


                JObject jsondataResult = JObject.Parse(responseBody);
                string code = jsondataResult["code"].ToString();
                string msg = jsondataResult["msg"].ToString();
                if (code == "0")
                {
                    string data = jsondataResult["data"].ToString();


                    // The answer is stored before it is written into the document and before it is
                    // logged, so it is kept even if either of those steps throws.
                    BaseInfor.base_gpt_data = data;

                    // 输出对话内容
                    output_Quickly(data);


                    GptApi.GptRecord gptRecord = new GptApi.GptRecord()
                    {
                        userName = BaseInfor.username,
                        mobile = BaseInfor.username,
                        userNickname = BaseInfor.username,
                        question = prompt,
                        answer = data,

                    };

                    GptApi.GptApi gptApi = new GptApi.GptApi();
                    await gptApi.AddGptRecord(gptRecord);

                }
                else
                {
                    MessageBox.Show(msg + "!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                MessageBox.Show("没有有效问题!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
        /// <summary>
        /// 3.5版本 函数调用 慢慢回答
        /// </summary>
        public static async Task GetChatgpt35ByPrompt(string prompt)
        {

            if (prompt != null)
            {

                CommonTools.ShowSplashForm("正在处理，请耐心等待...", "", 3);

                Debug.WriteLine("-----------------------------------------------------------");
                string url = BaseInfor.base_gpt_uri + "/gpt3";
                // Sends only the prompt, with no key or model, and logs nothing.
                var requestData = new { prompt};
                Debug.WriteLine("-----------------------------------------------------------" + requestData);
                string requestBody = JsonSerializer.Serialize(requestData);

                Debug.WriteLine("-----------------------------------------------------------");

                using HttpClient client = new HttpClient();

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new StringContent(requestBody);
                request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                HttpResponseMessage response = await client.SendAsync(request);

                string responseBody = await response.Content.ReadAsStringAsync();


                JObject jsondataResult = JObject.Parse(responseBody);
                string code = jsondataResult["code"].ToString();
                // Read before the code check; an error reply may carry no "data", which gives null.
                string data = jsondataResult["data"]?.ToString();
                string msg = jsondataResult["msg"].ToString();
                if (code == "0")
                {
                    BaseInfor.base_gpt_data = data;

                    // 输出对话内容
                    output_Slowly(data);


                }
                else
                {
                    MessageBox.Show(msg + "!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                MessageBox.Show("没有有效问题!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }




        }

        /// <summary>
        /// 3.5版本 函数调用 慢慢回答
        /// </summary>
        public static async Task GetChatgpt35()
        {

            // The prompt is taken from the document through WordTools.GetPrompt. A null result
            // shows the "no valid question" box and sends nothing.
            WordTools.GetPrompt(out string prompt);
            if (prompt != null)
            {

                CommonTools.ShowSplashForm("正在处理，请耐心等待...", "", 3);

                Debug.WriteLine("-----------------------------------------------------------");
                string url = BaseInfor.base_gpt_uri + "/gpt3";
                var requestData = new { prompt};
                Debug.WriteLine("-----------------------------------------------------------" + requestData);
                string requestBody = JsonSerializer.Serialize(requestData);

                Debug.WriteLine("-----------------------------------------------------------");

                using HttpClient client = new HttpClient();

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new StringContent(requestBody);
                request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                HttpResponseMessage response = await client.SendAsync(request);

                string responseBody = await response.Content.ReadAsStringAsync();


                JObject jsondataResult = JObject.Parse(responseBody);
                string code = jsondataResult["code"].ToString();
                string data = jsondataResult["data"]?.ToString();
                string msg = jsondataResult["msg"].ToString();
                if (code == "0")
                {
                    BaseInfor.base_gpt_data = data;

                    // 输出对话内容
                    output_Slowly(data);
                }
                else
                {
                    MessageBox.Show(msg + "!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                MessageBox.Show("没有有效问题!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        public static async Task GetChatGPTByProxy()
        {

            // myRange only decides whether a request is made. The prompt text itself is read from
            // the current selection.
            WordTools.GetRange(out Word.Range myRange);
            if (myRange != null)
            {
                Debug.WriteLine("-----------------------------------------------------------");
                string url = BaseInfor.base_gpt_uri + "/chatgpt";
                var requestData = new { prompt = Globals.ThisAddIn.Application.Selection.Range.Text.Trim() };
                string requestBody = JsonSerializer.Serialize(requestData);
                Debug.WriteLine("-----------------------------------------------------------");

                using HttpClient client = new HttpClient();

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new StringContent(requestBody);
                request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                HttpResponseMessage response = await client.SendAsync(request);

                string responseBody = await response.Content.ReadAsStringAsync();

                // Deserializing to object gives a JsonElement. GetProperty throws if "data" is
                // missing, and no "code" check is made on this path.
                object responseData = JsonSerializer.Deserialize<object>(responseBody);

                output_Slowly(((JsonElement)responseData).GetProperty("data").ToString());


            }

        }


        /// <summary>
        /// 非流式标准输出
        /// </summary>
        static void output_Quickly(string result)
        {
            // 输出对话内容

            Word.Selection oSel = Globals.ThisAddIn.Application.Selection;


            // 获取当前选区的起始和结束位置
            Word.Range range = oSel.Range;

            // 将当前选区移动到当前选区的末尾
            range.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

            //3 创建段前分段符
            range.InsertParagraphAfter();

            // 将当前选区移动到当前选区的末尾
            range.Collapse(Word.WdCollapseDirection.wdCollapseEnd);


            // On a collapsed range, InsertAfter grows the range to cover the new text, so the font
            // settings below apply to exactly the bracketed answer.
            range.InsertAfter("【" + result + "】");
            range.Font.ColorIndex = Word.WdColorIndex.wdDarkRed;
            range.Font.Bold = 1;

            // 将当前选区移动到当前选区的末尾
            range.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

            // 选中当前位置
            range.Select();

            // Selecting first puts the cursor after the answer. The trailing paragraph mark is
            // then added after it, leaving the answer on its own line.
            range.InsertParagraphAfter();
        }

        /// <summary>
        /// 流式标准输出
        /// </summary>
        static void output_Slowly(string result)
        {
            // 输出对话内容
            Word.Paragraphs paras = Globals.ThisAddIn.Application.Selection.Paragraphs;
            // Indexing result requires a non-null string. A null answer throws here before
            // anything is inserted.
            int len = result.Length;
            // 获取当前文档
            Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
            // 获取当前选区范围
            Word.Range wordRange = Globals.ThisAddIn.Application.Selection.Range;
            // 记录原文本颜色
            Word.WdColorIndex originalColorIndex = wordRange.Font.ColorIndex;


            // 将当前选区移动到当前选区的末尾
            wordRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

            // 在当前选区的末尾插入字符
            wordRange.InsertAfter("【");

            // Each pass inserts one UTF-16 unit. A character outside the Basic Multilingual Plane,
            // such as an emoji, is inserted in two steps.
            for (int i = 0; i < len; i++)
            {
                string words = result[i].ToString();

                // 将当前选区移动到当前选区的末尾
                wordRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

                // 在当前选区的末尾插入字符
                wordRange.InsertAfter(words);
                // After InsertAfter the range covers only the character just added. Each character
                // is coloured separately, while the opening bracket keeps the formatting it
                // inherited.
                wordRange.Font.ColorIndex = Word.WdColorIndex.wdDarkRed;
                wordRange.Font.Bold = 1;

                // 将当前选区移动到当前选区的末尾
                wordRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

                // 选中当前位置
                wordRange.Select();
                // Blocks the calling thread for 100 ms per character, so a 200-character answer
                // takes at least 20 seconds to appear.
                System.Threading.Thread.Sleep(100);

            }


            // 将当前选区移动到当前选区的末尾
            wordRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

            // 在当前选区的末尾插入字符
            wordRange.InsertAfter("】");
            // The closing bracket is un-bolded and given the colour read from the selection at the
            // start. The later ColorIndex assignment overrides the black set just before it.
            wordRange.Font.Bold = 0;
            wordRange.Font.Color = Word.WdColor.wdColorBlack;
            wordRange.Font.ColorIndex = originalColorIndex;


            // 将当前选区移动到当前选区的末尾
            wordRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
            // Leaves the cursor after the closing bracket, so the next output continues from
            // there.
            wordRange.Select();
        }

        /// <summary>
        /// Appends the progress report's UserState text after the selection. The text must be
        /// non-null, since ToString is called on it.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Globals.ThisAddIn.Application.Selection.Range.InsertAfter(e.UserState.ToString());
            // With no arguments, MoveEnd extends the selection end by one character.
            Globals.ThisAddIn.Application.Selection.MoveEnd();
        }
    }
}
