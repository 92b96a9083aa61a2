/*
 * Holds the fields sent to create a feedback entry, as plain settable properties with no
 * validation. attachFiles holds UpFile items, each describing one attached file by name, url, type
 * and size.
 */
using System.Collections.Generic;

namespace ZenteVan
{
    //新增反馈参数
    public class UserFeedbackAddReq
    {

      
        public string userName
        {
            get;
            set;
        }
        public string mobile
        {
            get;
            set;
        }
        public string userNickname
        {
            get;
            set;
        }
        public string feedback
        {
            get;
            set;
        }
        public List<UpFile> attachFiles
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to zero when not assigned.
        /// </summary>
        public int feedbackId
        {
            get;
            set;
        }
        public string remark
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Every property is independent. The strings default to null and size defaults to zero until
    /// set.
    /// </summary>
    public class UpFile
    {
        public string name
        {
            get;
            set;
        }
        public string url
        {
            get;
            set;
        }
        public string fileType
        {
            get;
            set;
        }

        public int size
        {
            get;
            set;
        }
    }

}
