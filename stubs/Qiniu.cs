// Stands in for the Qiniu SDK and its cloud: uploads land in <temp folder>/<bucket>/<key>.
using System.IO;

namespace Qiniu
{
    public static class Uploader
    {
        public static void Upload(string ak, string sk, string bucket, string key, byte[] data)
        {
            if (string.IsNullOrEmpty(ak) || string.IsNullOrEmpty(sk))
            {
                throw new IOException("AK或SK为空");
            }
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.GetTempPath() + bucket).FullName, key), data);
        }
    }
}
