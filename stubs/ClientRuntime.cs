// 替代品：客户端运行时（O.Common.GlobalContext / Config / Public / Thread / Skin、O.Common.Public.CommonData、
// O.EquityCommon.Valuation）。真正的客户端框架拿不到，这里只实现本模块调用到的成员。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using O.Common.Config;

namespace O.Common.GlobalContext
{
    /// <summary>
    /// 全局上下文：宿主注册的对象
    /// </summary>
    public static class GContext
    {
        private static readonly ConcurrentDictionary<Type, object> _items = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// 宿主注册对象
        /// </summary>
        public static void Register<T>(T item)
        {
            _items[typeof(T)] = item;
        }

        /// <summary>
        /// 取宿主注册的对象
        /// </summary>
        public static T Get<T>()
        {
            object item;
            return _items.TryGetValue(typeof(T), out item) ? (T)item : default(T);
        }
    }

    /// <summary>
    /// 登录会话
    /// </summary>
    public interface IAppSession
    {
        int CompanyId { get; }

        string CompanyName { get; }

        IOperatorInfo OperatorInfo { get; }
    }

    /// <summary>
    /// 登录会话（宿主按命令行填写）
    /// </summary>
    public class AppSession : IAppSession
    {
        public int CompanyId { get; set; }

        public string CompanyName { get; set; }

        public IOperatorInfo OperatorInfo { get; set; }
    }

    /// <summary>
    /// 日志
    /// </summary>
    public interface ILogManager
    {
        void LogMenu(string menu, string text);
    }

    /// <summary>
    /// 把日志逐行写入文件
    /// </summary>
    public class LogManager : ILogManager
    {
        private readonly string _path;

        public LogManager(string path)
        {
            this._path = path;
        }

        public void LogMenu(string menu, string text)
        {
            lock (this)
            {
                File.AppendAllText(this._path, string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, menu, text, Environment.NewLine));
            }
        }
    }
}

namespace O.Common.Config
{
    /// <summary>
    /// 操作员信息
    /// </summary>
    public interface IOperatorInfo
    {
        /// <summary>
        /// 操作员类型：'2' 可看全部公司
        /// </summary>
        char OperatorType { get; }
    }

    public class OperatorInfo : IOperatorInfo
    {
        public char OperatorType { get; set; }
    }
}

namespace O.Common.Public
{
    /// <summary>
    /// 可直接展示给用户的异常
    /// </summary>
    public class OException : Exception
    {
        /// <summary>
        /// 标题（或错误号）
        /// </summary>
        public string Title { get; private set; }

        public OException(string title, string message, bool isTip)
            : base(message)
        {
            this.Title = title;
        }

        public OException(string title, Exception inner, bool isTip)
            : base(inner.Message, inner)
        {
            this.Title = title;
        }
    }

    public static class FormHelper
    {
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// DBF 文件头里的字段名（按顺序）；dBase 7 的字段描述为 48 字节，字段名最长 32 字节
        /// </summary>
        public static List<string> GetDbfHead(string path)
        {
            List<string> head = new List<string>();
            byte[] bytes = File.ReadAllBytes(path);
            bool level7 = (bytes[0] & 0x07) == 4;
            int size = level7 ? 48 : 32;
            for (int pos = level7 ? 68 : 32; pos + size <= bytes.Length && bytes[pos] != 0x0D; pos += size)
            {
                head.Add(Encoding.ASCII.GetString(bytes, pos, level7 ? 32 : 11).TrimEnd('\0', ' '));
            }
            return head;
        }
    }
}

namespace O.Common.Public.CommonData
{
    /// <summary>
    /// 科目列（TemplateDealField 的 FieldId）
    /// </summary>
    public enum SubjectColumn
    {
        CODE = 1
    }
}

namespace O.EquityCommon.Valuation
{
    /// <summary>
    /// 模板列序号：StandardSubject 为未配置列
    /// </summary>
    public enum TemplateOrderId
    {
        StandardSubject = 0
    }
}

namespace O.Common.Thread
{
    /// <summary>
    /// 后台调用的上下文
    /// </summary>
    public class AsyncContext
    {
        public bool NeedStop { get; internal set; }
    }

    /// <summary>
    /// 后台调用管理：方法在后台线程运行，界面回调回到创建它的线程
    /// </summary>
    public class AsyncManager
    {
        private readonly Action<Exception> _onError;
        private readonly SynchronizationContext _context;
        private readonly Dictionary<Delegate, AsyncContext> _running = new Dictionary<Delegate, AsyncContext>();

        public AsyncManager(Action<Exception> onError)
        {
            this._onError = onError;
            this._context = SynchronizationContext.Current;
        }

        public void BeginInvoke<T>(Action<AsyncContext, T> method, T arg)
        {
            this.Run(method, c => method(c, arg));
        }

        public void BeginInvoke<T1, T2>(Action<AsyncContext, T1, T2> method, T1 arg1, T2 arg2)
        {
            this.Run(method, c => method(c, arg1, arg2));
        }

        public void BeginInvoke<T1, T2, T3>(Action<AsyncContext, T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3)
        {
            this.Run(method, c => method(c, arg1, arg2, arg3));
        }

        public bool IsRunning<T>(Action<AsyncContext, T> method)
        {
            return this.Find(method) != null;
        }

        public bool IsRunning<T1, T2>(Action<AsyncContext, T1, T2> method)
        {
            return this.Find(method) != null;
        }

        public bool IsRunning<T1, T2, T3>(Action<AsyncContext, T1, T2, T3> method)
        {
            return this.Find(method) != null;
        }

        public void StopInvoke<T>(Action<AsyncContext, T> method)
        {
            this.Stop(method);
        }

        public void StopInvoke<T1, T2>(Action<AsyncContext, T1, T2> method)
        {
            this.Stop(method);
        }

        public void StopInvoke<T1, T2, T3>(Action<AsyncContext, T1, T2, T3> method)
        {
            this.Stop(method);
        }

        public void CallView(Action callback)
        {
            if (this._context == null)
            {
                callback();
                return;
            }
            this._context.Post(s => callback(), null);
        }

        public void CallView<T>(Action<T> callback, T arg)
        {
            this.CallView(() => callback(arg));
        }

        private AsyncContext Find(Delegate method)
        {
            lock (this._running)
            {
                AsyncContext context;
                return this._running.TryGetValue(method, out context) ? context : null;
            }
        }

        private void Stop(Delegate method)
        {
            AsyncContext context = this.Find(method);
            if (context != null)
            {
                context.NeedStop = true;
            }
        }

        private void Run(Delegate method, Action<AsyncContext> body)
        {
            AsyncContext context = new AsyncContext();
            lock (this._running)
            {
                this._running[method] = context;
            }
            ThreadPool.QueueUserWorkItem(s =>
            {
                try
                {
                    body(context);
                }
                catch (Exception ex)
                {
                    this.CallView(this._onError, ex);
                }
                finally
                {
                    lock (this._running)
                    {
                        if (this.Find(method) == context)
                        {
                            this._running.Remove(method);
                        }
                    }
                }
            });
        }
    }
}

namespace O.Common.Skin
{
    /// <summary>
    /// 皮肤管理：图片为空白占位图
    /// </summary>
    public static class OSkinManager
    {
        public enum ImageSetEnum
        {
            None,
            Img_folder
        }

        public enum ColorSetEnum
        {
            SplitterColor,
            ValuationImportInside,
            ValuationImportCode,
            ValuationImportName,
            ValuationImportAmount,
            ValuationImportPrice
        }

        public static class ImagePools
        {
            public static Image 操作图标_点号
            {
                get { return new Bitmap(16, 16); }
            }
        }
    }
}
