/*
 * Holds one RecIntervalBlock reference behind a property that raises no change notice; it stays
 * null until a caller assigns it.
 */
using IXDAZO.ViewModel;
using IXDAZO.Helper;
using IXDAZO.Properties;

namespace IXDAZO.Model
{
    class RecIntervalModel
    {
        public RecIntervalModel()
        {
        }

        RecIntervalBlock _recIntervalBlock;
        public RecIntervalBlock RecIntervalBlock
        {
            get { return _recIntervalBlock; }

            set
            {
                if (_recIntervalBlock != value)
                {
                    _recIntervalBlock = value;
                }

            }
        }
    }
}
