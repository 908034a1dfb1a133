/*
 * An ObservableCollection that raises CollectionChanged on the dispatcher of the thread that
 * created it. The change can therefore be made from a worker thread while the bound handlers still
 * run on that dispatcher's thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Threading;

namespace IXDAZO.Helper
{
    //別スレッドからの変更をディスパッチャ経由で通知するObservableCollection
    public class MyObservableCollection<T> : ObservableCollection<T>
    {
        //ディスパッチャ
        public Dispatcher EventDispatcher { get; set; }

        /// <summary>
        /// Captures Dispatcher.CurrentDispatcher, so the collection should be constructed on the UI
        /// thread.
        /// </summary>
        public MyObservableCollection()
        {
            //ディスパッチャの初期化
            InitializeEventDispatcher();
        }

        //コレクションに変更を通知
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (IsValidAccess()) //ディスパッチャとスレッドが同じかチェック
            {
                base.OnCollectionChanged(e);
                return;
            }
            //ディスパッチャと同じでなければ、ディスパッチャを通じて通知
            Action<NotifyCollectionChangedEventArgs> act = OnCollectionChanged;
            // Invoke is synchronous, so the changing thread waits. The re-entered call then passes
            // IsValidAccess on the dispatcher thread.
            EventDispatcher.Invoke(act, e);
        }

        //ディスパッチャの初期化
        private void InitializeEventDispatcher()
        {
            this.EventDispatcher = Dispatcher.CurrentDispatcher;
        }

        //コレクションを操作できるかどうかチェック
        private bool IsValidAccess()
        {
            // With a null dispatcher, events are raised on whatever thread makes the change.
            return this.EventDispatcher == null || this.EventDispatcher.Thread == Thread.CurrentThread;
        }
    }
}
