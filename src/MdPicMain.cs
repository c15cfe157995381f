/*
 * Turns chosen image files into Markdown and/or HTML image tags and copies them to the clipboard.
 * Each image is either embedded as a base64 data URI or uploaded to Qiniu storage and linked by
 * URL. Settings are loaded from a BinaryFormatter file beside the executable when the form is
 * built, then bound to check boxes and text boxes. They are written back on every button click,
 * before the file dialog opens. MakeContent, ReadConfig and SaveConfig are static, so they can be
 * called without the form.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace PicUploadQiniu
{
    public class MdPicMain : Form
    {
        static readonly string ConfigFile = AppDomain.CurrentDomain.BaseDirectory + "TmdPicConfig.dat";
        /// <summary>
        /// This field initializer runs before the constructor body, so the saved settings are
        /// already loaded when the constructor reads qiniuConfig.
        /// </summary>
        TmdPicConfig config = ReadConfig(ConfigFile);
        QiniuConfig qiniu;

        public MdPicMain()
        {
            Text = "MdPic";
            // If no storage settings were saved, an empty object is used so the text boxes have
            // something to bind to; config.qiniuConfig stays null until PickImages runs.
            qiniu = config.qiniuConfig ?? new QiniuConfig();
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (var name in new[] { "OFFINE", "HTML", "MD", "NORMAL" })
            {
                var box = new CheckBox { Text = name };
                box.DataBindings.Add("Checked", config, name);
                panel.Controls.Add(box);
            }
            foreach (var name in new[] { "SCOPE", "AK", "SK", "URL" })
            {
                var box = new TextBox();
                box.DataBindings.Add("Text", qiniu, name);
                panel.Controls.Add(new Label { Text = name });
                panel.Controls.Add(box);
            }
            var button = new Button { Text = "选择图片" };
            button.Click += PickImages;
            panel.Controls.Add(button);
            Controls.Add(panel);
        }

        void PickImages(object sender, EventArgs e)
        {
            // This forces the focused control's pending edit into the bound objects, so the values
            // read below are current.
            ValidateChildren();
            // Null fields count as empty here; if all four are blank, storage is stored as null
            // and MakeContent will refuse online mode.
            config.qiniuConfig = qiniu.SCOPE + qiniu.AK + qiniu.SK + qiniu.URL == "" ? null : qiniu;
            SaveConfig(config, ConfigFile);
            var dialog = new OpenFileDialog { Multiselect = true };
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // If a later file fails, earlier ones may already be uploaded and deleted, and the
                // clipboard stays unchanged.
                Clipboard.SetText(MakeContent(config, dialog.FileNames));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 编码或上传图片，返回md/html内容
        /// </summary>
        public static string MakeContent(TmdPicConfig config, string[] files)
        {
            var qiniu = config.qiniuConfig;
            // Checked before the loop, so with no storage settings no file is read, uploaded or
            // deleted.
            if (!config.OFFINE && qiniu == null)
            {
                throw new InvalidOperationException("请先填写七牛存储的配置");
            }
            var content = "";
            foreach (var file in files)
            {
                var image = new CustomImage { Name = Path.GetFileName(file), isBase64 = config.OFFINE };
                var bytes = File.ReadAllBytes(file);
                // Examples: "a.png" offline becomes "data:image/png;base64,..."; online with URL
                // "u" it becomes "u/a.png".
                image.Data = image.isBase64 ? "data:image/" + Path.GetExtension(file).TrimStart('.') + ";base64," + Convert.ToBase64String(bytes) : qiniu.URL + "/" + image.Name;
                if (!image.isBase64)
                {
                    Qiniu.Uploader.Upload(qiniu.AK, qiniu.SK, qiniu.SCOPE, image.Name, bytes);
                    if (!config.NORMAL)
                    {
                        // Only uploaded files are deleted, and only when NORMAL is off; embedded
                        // files are always kept.
                        File.Delete(file);
                    }
                }
                // MD and HTML are independent: with both on, each file gives two lines; with
                // neither on, it adds nothing.
                content += (config.MD ? "![" + image.Name + "](" + image.Data + ")\n" : "") + (config.HTML ? "<img src=\"" + image.Data + "\" alt=\"" + image.Name + "\" />\n" : "");
            }
            return content;
        }

        public static TmdPicConfig ReadConfig(string path)
        {
            // A missing file yields default settings rather than an error.
            return File.Exists(path) ? (TmdPicConfig)new BinaryFormatter().Deserialize(new MemoryStream(File.ReadAllBytes(path))) : new TmdPicConfig();
        }

        public static void SaveConfig(TmdPicConfig config, string path)
        {
            using (var stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, config);
            }
        }
    }
}
