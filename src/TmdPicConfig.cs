using System;

namespace PicUploadQiniu
{
    /// <summary>
    /// Marked serializable so the settings can be saved and restored as a whole, including the
    /// nested QiniuConfig.
    /// </summary>
    [Serializable]
    public class TmdPicConfig
    {
        /// <summary>
        /// 离线模式,将不上传不删除并将复制做好的md文千发送到剪切板
        /// </summary>
        public Boolean OFFINE { set; get; }
        /// <summary>
        /// 产生html格式内容
        /// </summary>
        public Boolean HTML { set; get; }
        /// <summary>
        /// 产生md格式内容
        /// </summary>
        public Boolean MD { set; get; }
        /// <summary>
        /// 保留原本图片
        /// </summary>
        public Boolean NORMAL { set; get; }
        /// <summary>
        /// 七牛存储的配置
        /// </summary>
        public QiniuConfig qiniuConfig { set; get; }
        /// <summary>
        /// Defaults produce Markdown only, online, without keeping originals. qiniuConfig stays
        /// null until storage settings are supplied, so code reading it must handle null.
        /// </summary>
        public TmdPicConfig()
        {
            OFFINE = false;
            HTML = false;
            MD = true;
            NORMAL = false;
            qiniuConfig = null;
        }
    }
    [Serializable]
    public class QiniuConfig
    {
        /// <summary>
        /// 域名
        /// </summary>
        public string SCOPE { set; get; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string AK { set; get; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string SK { set; get; }
        /// <summary>
        /// 外链域名
        /// </summary>
        public string URL { set; get; }
    }
}
