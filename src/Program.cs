/*
 * Runs the MdPicMain form unless another instance has already created the named mutex, in which
 * case startup simply returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
namespace PicUploadQiniu
{
    static class Program
    {
        static Mutex _mutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //启动程序（单例模式）
            bool createdNew;
            // The mutex name comes from the assembly's Guid attribute, which every copy shares.
            string appGuid = ((System.Runtime.InteropServices.GuidAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Runtime.InteropServices.GuidAttribute))).Value;
            _mutex = new Mutex(true, appGuid, out createdNew);
            if (!createdNew)
            {
                return;
            }
            // Ownership is released, but the static handle keeps the named mutex alive, so later
            // launches get createdNew false.
            _mutex.ReleaseMutex();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MdPicMain());
        }
    }
}
