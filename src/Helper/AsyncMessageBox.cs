/*
 * Shows WPF message boxes without blocking the caller by running MessageBox.Show through a
 * delegate's BeginInvoke, so the box is shown on a thread-pool thread. The overloads that take a
 * ref IAsyncResult store the pending result in the caller's variable and open a new box only when
 * that variable is null or already completed, which keeps one box at a time per variable.
 * EndMessageBoxAsync takes that stored result and returns the button the user pressed.
 */
using System;
using System.Windows;
using System.Runtime.Remoting.Messaging;


namespace IXDAZO.Helper
{
    public static class AsyncMessageBox 
    {
        private delegate MessageBoxResult ShowMessageBoxDelegate(
            string strMessage,
            string strCaption,
            MessageBoxButton enmButton,
            MessageBoxImage enmImage
        );

        public static void BeginMessageBoxAsync(string strMessage, string strCaption, MessageBoxButton enmButton, MessageBoxImage enmImage)
        {
            ShowMessageBoxDelegate showMessageBoxDelegate = new ShowMessageBoxDelegate(ShowMessageBox);
            // Neither a callback nor the IAsyncResult is kept, so the user's answer to this box
            // cannot be read.
            showMessageBoxDelegate.BeginInvoke(strMessage, strCaption, enmButton, enmImage, null, null);
        }
        public static void BeginMessageBoxAsync(string strMessage, string strCaption, MessageBoxButton enmButton, MessageBoxImage enmImage, ref IAsyncResult asyncResult)
        {
            BeginMessageBoxAsync(strMessage, strCaption, enmButton, enmImage, ref asyncResult, null);
        }
        public static void BeginMessageBoxAsync(string strMessage, string strCaption, MessageBoxButton enmButton, MessageBoxImage enmImage, ref IAsyncResult asyncResult, AsyncCallback callBack)
        {
            //引数に指定されたAsyncResult型の変数が  null or  すでに完了している場合は処理する
            if (asyncResult == null || asyncResult.IsCompleted == true)
            {
                ShowMessageBoxDelegate showMessageBoxDelegate = new ShowMessageBoxDelegate(ShowMessageBox);
                // Overwriting the caller's variable means the next call sees this box as pending
                // until it closes.
                asyncResult = showMessageBoxDelegate.BeginInvoke(strMessage, strCaption, enmButton, enmImage, callBack, null);
            }
        }
        private static MessageBoxResult ShowMessageBox(string strMessage, string strCaption, MessageBoxButton enmButton, MessageBoxImage enmImage)
        {
            return MessageBox.Show(strMessage, strCaption, enmButton, enmImage);
        }


        public static MessageBoxResult EndMessageBoxAsync(IAsyncResult result)
        {
            // The cast only holds for results returned by the BeginInvoke calls above, whose
            // AsyncDelegate is the ShowMessageBoxDelegate.
            AsyncResult asyncResult=(AsyncResult)result;
            ShowMessageBoxDelegate showMessageDelegate=(ShowMessageBoxDelegate)asyncResult.AsyncDelegate;

            // EndInvoke blocks until the box is closed, then returns its result.
            return showMessageDelegate.EndInvoke(asyncResult);
        }
    }
}
