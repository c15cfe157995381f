/*
 * Carries a name, a data string and an isBase64 flag together.
 */
namespace PicUploadQiniu
{
    public class CustomImage
    {
        public string Name { get; set; }
        public string Data { get; set; }
        public bool isBase64 { get; set; }
    }
}
