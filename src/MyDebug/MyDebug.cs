/*
 * Reports whether the code is running inside the XAML designer by asking DesignerProperties about
 * a new DependencyObject.
 */
using System.ComponentModel;
using System.Windows;

namespace IXDAZO.MyDebug
{
    static class MyDebug
    {
        /// <summary>
        /// デザイナ上で動作しているか
        /// </summary>
        public static bool IsInDesignMode()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }
    }
}
