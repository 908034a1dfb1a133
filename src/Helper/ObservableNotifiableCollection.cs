using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Collections.Specialized;
using System.ComponentModel;

namespace IXDAZO.Helper
{
    //コレクションのアイテムで変更通知が可能なObservableCollection
    public class ObservableNotifiableCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged 
    {
    
        public ItemPropertyChangedEventHandler ItemPropertyChanged;
        //ディスパッチャ
        public Dispatcher EventDispatcher { get; set; }
        

        /// <summary>
        /// The dispatcher is taken from the thread that runs the constructor, so build this
        /// collection on the UI thread. One built on a worker thread would send its notifications
        /// to that worker's dispatcher.
        /// </summary>
        public ObservableNotifiableCollection() 
        {
            //ディスパッチャの初期化
            InitializeEventDispatcher();
        }
        //コレクションに変更を通知
        /// <summary>
        /// Raises the CollectionChanged event. 
        /// </summary>
        /// <param name="e">event argument</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) 
        {
            // Changes made on another thread are raised again on the captured dispatcher's thread
            // through a synchronous Invoke, so the changing thread waits until all handlers have
            // run.
            if (IsValidAccess()) //ディスパッチャとスレッドが同じかチェック
            {
                //変更通知
                base.OnCollectionChanged(e);
                if (e.NewItems != null) 
                {
                    foreach (INotifyPropertyChanged item in e.NewItems) 
                    {                        
                        // Added items are subscribed so that their property changes come out as
                        // ItemPropertyChanged. Removed items are unsubscribed so they stop
                        // reporting through this collection.
                        item.PropertyChanged += this.OnItemPropertyChanged;                        
                    }
                }
                if (e.OldItems != null) 
                {
                    foreach (INotifyPropertyChanged item in e.OldItems) 
                    {
                        //イベント解除
                        item.PropertyChanged -= this.OnItemPropertyChanged;
                        
                    }
                }
            }
            else
            {
                //ディスパッチャと同じでなければ、ディスパッチャを通じて通知
                Action<NotifyCollectionChangedEventArgs> act = OnCollectionChanged;
                EventDispatcher.Invoke(act, e);
            }
        }
        
        /// <summary>
        /// Clear raises Reset without OldItems, so the items are unsubscribed here first.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                item.PropertyChanged -= this.OnItemPropertyChanged;
            }
            base.ClearItems();
        }

        /// <summary>
        /// Raises the ItemPropertyChanged event. 
        /// </summary> 
        ///<param name="sender">target item</param> 
        ///<param name="e">event arguments</param>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            if (this.ItemPropertyChanged != null) 
            {
                //通知
                this.ItemPropertyChanged(this, new ItemPropertyChangedEventArgs(sender, e.PropertyName));
            }            
        }

        //ディスパッチャの初期化
        private void InitializeEventDispatcher()
        {
            this.EventDispatcher = Dispatcher.CurrentDispatcher;
        }

        //コレクションを操作できるかどうかチェック
        /// <summary>
        /// Check if CollectionChanged event can be raised on the context of the current thread. 
        /// </summary>
        /// <returns>If event can be raised on the context of the current thread, return true.</returns> 
        private bool IsValidAccess() 
        {
            // With a null dispatcher nothing is marshaled, and the event is raised on whichever
            // thread made the change.
            if (this.EventDispatcher == null || this.EventDispatcher.Thread == Thread.CurrentThread) 
            {
                return true;
            }
            return false;
        }
    }
}
