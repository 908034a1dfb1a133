using IXDAZO.Helper;
using IXDAZO.HID;

namespace IXDAZO.ViewModel
{
    class EmulatorViewModel
    {
        public EmulatorViewModel()
        {
        }
    }
}
