/*
 * Asks the AI helper a question and shows the answer. The typed text is used, or else the text
 * selected in Word. The answer is read from BaseInfor.base_gpt_data once
 * ChatGPT.GetResultByAIAsync finishes.
 */
using System;
using System.Windows.Forms;

namespace ZenteVan
{
    public partial class UserControlAI : UserControl
    {
        public UserControlAI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 询问AI：以输入的问题（未输入时取选中文字）提问，回答显示在下方。
        /// </summary>
        private async void buttonAsk_Click(object sender, EventArgs e)
        {
            string question = textBoxQuestion.Text.Trim();
            if (question == string.Empty)
                question = Globals.ThisAddIn.Application.Selection.Range.Text.Trim();

            // 问题为空时传 null，由 GetResultByAIAsync 提示“没有有效问题”
            if (question == string.Empty)
                question = null;
            else if (SensitiveWords.ContainSensitiveWords(question))
                return;

            // The button stays disabled while the request runs, so a second click can't start
            // another. It is enabled again after the catch, so this also happens after an error.
            buttonAsk.Enabled = false;
            textBoxAnswer.Text = "正在处理，请耐心等待...";
            try
            {
                await ChatGPT.GetResultByAIAsync(question, BaseInfor.base_gpt_apikey, BaseInfor.base_gpt_openapi_model);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This runs even after an error, so the box then shows whatever base_gpt_data last
            // held.
            textBoxAnswer.Text = BaseInfor.base_gpt_data;
            buttonAsk.Enabled = true;
        }
    }
}
