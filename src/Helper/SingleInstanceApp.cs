using System;
using System.Threading;
using System.Windows;

namespace IXDAZO.Helper.SingleInstanceApp
{
    /// <summary>
    /// 多重起動の確認。最初のインスタンスが名前付きMutexを持ち、後から起動されたインスタンスの合図を待つ。
    /// </summary>
    static class Helper
    {
        private const string MutexName = "IXDAZO.SingleInstance";
        private const string SignalName = "IXDAZO.SingleInstance.Signal";

        private static Mutex _mutex;

        /// <summary>
        /// The first caller takes the system-wide lock and starts listening. Any later caller,
        /// in this or another process, signals the holder and gets false.
        /// </summary>
        public static bool IsFirstInstance()
        {
            bool createdNew;
            Mutex mutex = new Mutex(true, MutexName, out createdNew);
            if (createdNew)
            {
                _mutex = mutex;
                RemoteObject.Listen(new EventWaitHandle(false, EventResetMode.AutoReset, SignalName));
                return true;
            }
            mutex.Dispose();
            EventWaitHandle signal;
            if (EventWaitHandle.TryOpenExisting(SignalName, out signal))
            {
                signal.Set();
            }
            return false;
        }

        /// <summary>
        /// 指定したウィンドウを前面に出す
        /// </summary>
        public static void WindowActivate(Window w)
        {
            if (w.WindowState == WindowState.Minimized)
            {
                w.WindowState = WindowState.Normal;
            }
            w.Activate();
        }
    }

    /// <summary>
    /// Raises Received, on a background thread, each time a later instance signals this one.
    /// </summary>
    static class RemoteObject
    {
        public static event EventHandler Received;

        internal static void Listen(EventWaitHandle signal)
        {
            Thread listener = new Thread(() =>
            {
                while (signal.WaitOne())
                {
                    EventHandler handler = Received;
                    if (handler != null)
                    {
                        handler(null, EventArgs.Empty);
                    }
                }
            });
            listener.IsBackground = true;
            listener.Start();
        }
    }
}
