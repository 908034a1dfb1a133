/*
 * Declares delegate types for showing a message box and for one communication step run on a
 * BackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace IXDAZO.Func
{
    delegate void ShowMessageBoxDelegate(string msg, string caption, MessageBoxButton btn, MessageBoxImage img);

    //通信の非同期処理実施のためのデリゲート
    delegate bool ComMethod(Object setData, ref Object getData, ref Int32 errCode, System.ComponentModel.BackgroundWorker bw);
}
