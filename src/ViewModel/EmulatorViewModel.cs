/*
 * Declares a class with no state; its only member is an empty constructor.
 */
using IXDAZO.Helper;

namespace IXDAZO.ViewModel
{
    class EmulatorViewModel
    {
        public EmulatorViewModel()
        {
        }
    }
}
