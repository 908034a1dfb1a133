/*
 * Event data carrying a single public flag, isEnable.
 */
using System;

namespace IXDAZO.ViewModel
{
    public class MyCloseBtnEventArgs : EventArgs
    {
        public bool isEnable;
    }
}
